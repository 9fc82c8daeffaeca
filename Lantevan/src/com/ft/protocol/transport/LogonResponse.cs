/*
 * Thrift struct for the answer to a logon, laid out like LogonRequest: Header in field 1, token
 * string in field 2, AppData in field 3. Read decodes nested structs through their own Read on the
 * shared protocol. Write emits a field only when its Isset flag is set and its value is non-null,
 * so a response built from a decoded one re-encodes the same fields.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class LogonResponse : Thrift.Protocol.TBase
  {
    private Header _header;
    private string _token;
    private AppData _data;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool header;
      public bool token;
      public bool data;
    }

    public LogonResponse() {
    }

    public Header Header
    {
      get
      {
        return _header;
      }
      set
      {
        __isset.header = true;
        this._header = value;
      }
    }

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }

    public AppData Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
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
        // Fields are matched by ID, then by wire type. Any mismatch or unknown ID is skipped, and
        // the property keeps null with its flag false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning the new Header before reading it sets its flag at once, even if the
              // nested struct holds no fields.
              Header = new Header();
              Header.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              // Token uses ReadString, the text form of the Thrift String type; the AppData
              // payload uses the binary form.
              Token = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Data = new AppData();
              Data.Read(iprot);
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
      // One TField is reused, each block overwriting its name, type and ID.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Header != null && __isset.header) {
        field.Name = "header";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Header.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A null token is skipped, while an empty string is still written.
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Data.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogonResponse(");
      __sb.Append("Header: ");
      // Nested structs print through their own ToString, or as "<null>".
      __sb.Append(Header== null ? "<null>" : Header.ToString());
      __sb.Append(",Token: ");
      __sb.Append(Token);
      __sb.Append(",Data: ");
      __sb.Append(Data== null ? "<null>" : Data.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
