/*
 * Carries a uid, an error message, an error code and a nested BindDetail over Thrift as fields 1
 * to 4, with the code enum sent as an I32. Setters record presence in __isset. Write emits the
 * flagged fields, leaves out a null string or a null BindDetail, and hands the nested struct to
 * BindDetail.Write. Read mirrors this, creating a fresh BindDetail and passing the stream to its
 * Read.
 */
namespace Lantevan.jallabex.protocol.Logon
{

  [System.Serializable]
  public class LogonResponse : Thrift.Protocol.TBase
  {
    private int _uid;
    private string _errMsg;
    private Lantevan.Jallabex.Protocol.Error.ErrorCodes _errCode;
    private BindDetail _bindDetail;

    /// <summary>
    /// Flags are set on assignment and never cleared here. Uid and ErrCode depend on their flags
    /// alone, so a 0 assigned to either is still written.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool uid;
      public bool errMsg;
      public bool errCode;
      public bool bindDetail;
    }

    public LogonResponse() {
    }

    public int Uid
    {
      get
      {
        return _uid;
      }
      set
      {
        __isset.uid = true;
        this._uid = value;
      }
    }

    public string ErrMsg
    {
      get
      {
        return _errMsg;
      }
      set
      {
        __isset.errMsg = true;
        this._errMsg = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Error.ErrorCodes ErrCode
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

    public BindDetail BindDetail
    {
      get
      {
        return _bindDetail;
      }
      set
      {
        __isset.bindDetail = true;
        this._bindDetail = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // No reset happens first, so fields the stream omits keep their prior values.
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
              Uid = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ErrMsg = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The code is cast without range checking, so an unknown integer survives as a raw
              // enum value.
              ErrCode = (Lantevan.Jallabex.Protocol.Error.ErrorCodes)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // A new BindDetail is built each time field 4 is read, replacing any earlier one. Its
            // own Read then consumes the nested struct up to its stop marker before ReadFieldEnd
            // runs here.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              BindDetail = new BindDetail();
              BindDetail.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LogonResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.uid) {
        field.Name = "uid";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Uid);
        oprot.WriteFieldEnd();
      }
      if (ErrMsg != null && __isset.errMsg) {
        field.Name = "errMsg";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ErrMsg);
        oprot.WriteFieldEnd();
      }
      if (__isset.errCode) {
        field.Name = "errCode";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ErrCode);
        oprot.WriteFieldEnd();
      }
      // The nested struct is written between this field's begin and end calls, so BindDetail.Write
      // must produce a complete struct with its own stop marker.
      if (BindDetail != null && __isset.bindDetail) {
        field.Name = "bindDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        BindDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogonResponse(");
      __sb.Append("Uid: ");
      __sb.Append(Uid);
      __sb.Append(",ErrMsg: ");
      __sb.Append(ErrMsg);
      __sb.Append(",ErrCode: ");
      __sb.Append(ErrCode);
      __sb.Append(",BindDetail: ");
      // BindDetail is the only member given explicit null text; a null ErrMsg simply prints
      // nothing.
      __sb.Append(BindDetail== null ? "<null>" : BindDetail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
