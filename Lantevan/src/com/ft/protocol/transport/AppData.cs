/*
 * Thrift struct pairing a 16-bit type code (field 1) with raw bytes (field 2). Read fills the
 * properties, whose setters mark the Isset flags, and Write emits only fields whose flag is set,
 * so a decoded value re-encodes with the same fields present.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class AppData : Thrift.Protocol.TBase
  {
    private short _dataType;
    private byte[] _data;

    /// <summary>
    /// All flags start false. The property setters turn a flag on, and nothing here turns one off,
    /// so assigning the private fields directly would leave them unwritten.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool dataType;
      public bool data;
    }

    public AppData() {
    }

    public short DataType
    {
      get
      {
        return _dataType;
      }
      set
      {
        __isset.dataType = true;
        this._dataType = value;
      }
    }

    public byte[] Data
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

    /// <summary>
    /// Fields arrive in any order until a Stop marker. An unknown ID or a mismatched type is
    /// skipped, leaving the property and its flag untouched, so DataType stays 0 when field 1 is
    /// absent.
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
            if (field.Type == Thrift.Protocol.TType.I16) {
              DataType = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Data = iprot.ReadBinary();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AppData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.dataType) {
        field.Name = "dataType";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DataType);
        oprot.WriteFieldEnd();
      }
      // Data needs both a non-null array and its flag. Setting Data to null marks it set but
      // writes nothing.
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Data);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("AppData(");
      __sb.Append("DataType: ");
      __sb.Append(DataType);
      __sb.Append(",Data: ");
      // Appending a byte array prints its type name, not its bytes.
      __sb.Append(Data);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
