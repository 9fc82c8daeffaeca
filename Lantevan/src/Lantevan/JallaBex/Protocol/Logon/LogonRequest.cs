/*
 * Holds one optional guid string sent over Thrift as field 1: the setter flags it, Write emits it
 * only when it is flagged and non-null, and Read restores it from a String field with that ID.
 */
namespace Lantevan.jallabex.protocol.Logon
{

  [System.Serializable]
  public class LogonRequest : Thrift.Protocol.TBase
  {
    private string _guid;

    /// <summary>
    /// The flag stays true once Guid is assigned, even if Guid is later set to null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guid;
    }

    public LogonRequest() {
    }

    public string Guid
    {
      get
      {
        return _guid;
      }
      set
      {
        __isset.guid = true;
        this._guid = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Anything other than a String under ID 1 is skipped by type, so extra data from a sender
        // does not break parsing.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Guid = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LogonRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: Guid set to any non-null string yields field 1 and then the stop marker; a Guid
      // that was never set yields only the stop marker.
      if (Guid != null && __isset.guid) {
        field.Name = "guid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null Guid adds nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogonRequest(");
      __sb.Append("Guid: ");
      __sb.Append(Guid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
