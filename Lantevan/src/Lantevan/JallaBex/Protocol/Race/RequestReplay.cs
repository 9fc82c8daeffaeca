/*
 * Holds a request carrying a single uuid string, and reads and writes it as a Thrift struct. The
 * setter marks the field. Write sends it only when it is marked and non-null, and Read fills it
 * through the setter.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class RequestReplay : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool uuid;
    }

    private string _uuid;
    public RequestReplay.Isset __isset;
    
    public RequestReplay() {
    }
    
    public string Uuid {
      get {
        return _uuid;
      }
      set {
        __isset.uuid = true;
        this._uuid = value;
      }
    }
    
    /// <summary>
    /// Only field id 1 with String type is stored. Anything else is skipped until the Stop marker,
    /// and Uuid keeps its earlier value.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestReplay");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions are needed. Assigning null marks the flag, yet nothing is written, and the
      // output is just the Stop marker.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null Uuid appends nothing, so the result is "RequestReplay(Uuid: )".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestReplay(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
