/*
 * Carries a code string and a remaining-seconds count as a Thrift struct, with field 1 a string
 * and field 2 a 32-bit integer. The property setters mark each field in __isset, and Read assigns
 * through those setters, so a decoded field counts as set. Write then sends only the marked
 * fields, so a freshly built object writes nothing but the Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.UniqueCode
{

  [System.Serializable]
  public class RspCodeFromOldEq : Thrift.Protocol.TBase
  {
    private string _code;
    private int _remainSeconds;

    /// <summary>
    /// Records which fields were assigned; the default struct has every flag false.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool code;
      public bool remainSeconds;
    }

    public RspCodeFromOldEq() {
    }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public int RemainSeconds
    {
      get
      {
        return _remainSeconds;
      }
      set
      {
        __isset.remainSeconds = true;
        this._remainSeconds = value;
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
        switch (field.ID)
        {
          case 1:
            // A field 1 that arrives with another wire type is skipped, not converted, and Code
            // stays unset.
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainSeconds = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCodeFromOldEq");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A Code assigned null is left out even though its flag is set, so field 1 goes out only
      // with a value.
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      // An int can't be null, so the flag alone decides; a 0 assigned explicitly is still written.
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values print whether set or not, so an unset RemainSeconds shows as 0 and an unset Code as
    /// nothing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCodeFromOldEq(");
      __sb.Append("Code: ");
      __sb.Append(Code);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
