/*
 * Thrift struct for one application message: a nested Header (field 1), an AppType kind (field 2),
 * an AppData payload (field 3) and raw uuid bytes (field 4). Nested structs are read and written
 * through their own Read and Write on the same protocol. Each field is written only when its Isset
 * flag is set and, for references, when it is non-null.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class AppMsg : Thrift.Protocol.TBase
  {
    private Header _header;
    private AppType _appType;
    private AppData _data;
    private byte[] _uuid;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool header;
      public bool appType;
      public bool data;
      public bool uuid;
    }

    public AppMsg() {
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

    public AppType AppType
    {
      get
      {
        return _appType;
      }
      set
      {
        __isset.appType = true;
        this._appType = value;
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

    public byte[] Uuid
    {
      get
      {
        return _uuid;
      }
      set
      {
        __isset.uuid = true;
        this._uuid = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The Header is created and assigned before reading, so its flag is set even if the
              // nested struct holds no fields.
              Header = new Header();
              Header.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The integer is cast without a range check, so a value other than 0, 1 or 2 is kept
              // as an unnamed AppType.
              AppType = (AppType)iprot.ReadI32();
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
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadBinary();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, nested structs included, so a message with extra
          // fields still decodes.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AppMsg");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and each block overwrites its name, type and ID before
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A Header assigned null keeps its flag set but is not written.
      if (Header != null && __isset.header) {
        field.Name = "header";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Header.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // AppType is a value type, so only its flag decides. An explicitly set Info (0) is written;
      // an unset one is not.
      if (__isset.appType) {
        field.Name = "appType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AppType);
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
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Uuid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("AppMsg(");
      __sb.Append("Header: ");
      // Nested structs print through their own ToString, or as "<null>". Uuid prints as the
      // array's type name.
      __sb.Append(Header== null ? "<null>" : Header.ToString());
      __sb.Append(",AppType: ");
      __sb.Append(AppType);
      __sb.Append(",Data: ");
      __sb.Append(Data== null ? "<null>" : Data.ToString());
      __sb.Append(",Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
