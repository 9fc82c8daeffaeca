/*
 * Carries one string, Code, as Thrift field 1. The setter flags it in __isset, and Write emits it
 * only when that flag is up and the string is non-null. Read fills it through the setter when
 * field 1 arrives as a String.
 */
namespace Lantevan.Jallabex.Protocol.UniqueCode
{

  [System.Serializable]
  public class ReqUseCodeOnNewEq : Thrift.Protocol.TBase
  {
    private string _code;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool code;
    }

    public ReqUseCodeOnNewEq() {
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
              Code = iprot.ReadString();
            } else { 
              // Any other ID, or ID 1 with another wire type, is skipped, which leaves Code null
              // and unflagged on a fresh object.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqUseCodeOnNewEq");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A code explicitly set to null is flagged but still omitted, so the receiver sees no field
      // 1.
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqUseCodeOnNewEq(");
      __sb.Append("Code: ");
      // A null Code appends nothing, so it prints as ReqUseCodeOnNewEq(Code: ).
      __sb.Append(Code);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
