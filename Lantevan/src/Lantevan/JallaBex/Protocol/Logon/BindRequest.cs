/*
 * Builds a Thrift message with a guid string as field 1, a BindType sent as an I32 in field 2, and
 * a code string in field 3. Setters mark presence. Write sends flagged fields and leaves out null
 * strings. Read decodes matching IDs through the same setters. This code requires no field, so an
 * instance with nothing set writes only the stop marker.
 */
namespace Lantevan.jallabex.protocol.Logon
{

  [System.Serializable]
  public class BindRequest : Thrift.Protocol.TBase
  {
    private string _guid;
    private BindType _type;
    private string _code;

    /// <summary>
    /// Flags flip to true on assignment and stay true. Type's flag alone decides whether the enum
    /// is written, since an enum can never be null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guid;
      public bool type;
      public bool code;
    }

    public BindRequest() {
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

    public BindType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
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
        // A known ID with the wrong wire type is skipped, leaving that property and its flag as
        // they were.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Guid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any integer; values outside BindType's 0 to 2 range are stored as
              // raw numbers rather than rejected.
              Type = (BindType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Code = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BindRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Guid != null && __isset.guid) {
        field.Name = "guid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guid);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Written as the enum's integer, so the third BindType member travels as 2.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Type prints as its member name, or as the bare number when it matches no member.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BindRequest(");
      __sb.Append("Guid: ");
      __sb.Append(Guid);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",Code: ");
      __sb.Append(Code);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
