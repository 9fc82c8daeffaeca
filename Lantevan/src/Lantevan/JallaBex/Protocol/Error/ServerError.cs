/*
 * Carries one optional ErrorCodes value as Thrift field 1, encoded as a 32-bit integer. Setting
 * ErrCode marks it present, and Write sends it whenever that flag is set.
 */
namespace Lantevan.Jallabex.Protocol.Error
{

  [System.Serializable]
  public class ServerError : Thrift.Protocol.TBase
  {
    private ErrorCodes _errCode;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      /// <summary>
      /// Presence has to be tracked because an enum cannot be null; without this flag, the default
      /// value None could not be told apart from an unset field.
      /// </summary>
      public bool errCode;
    }

    public ServerError() {
    }

    public ErrorCodes ErrCode
    {
      get
      {
        return _errCode;
      }
      set
      {
        __isset.errCode = true;
        this._errCode = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any integer, named or not: a wire value of 7 becomes
              // (ErrorCodes)7, and ToString later prints 7.
              ErrCode = (ErrorCodes)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServerError");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Only the flag is checked, so an explicitly set None is still written as 0, while an unset
      // field is left out.
      if (__isset.errCode) {
        field.Name = "errCode";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ErrCode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServerError(");
      __sb.Append("ErrCode: ");
      __sb.Append(ErrCode);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
