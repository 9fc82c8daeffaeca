/*
 * Carries a custom property request over Thrift: an action code (field 1, i32), a string key
 * (field 2) and a binary value (field 3). Setters mark each field in __isset, and Read fills the
 * fields through those setters. Write sends a field only when it is flagged, and Key and Value
 * must also be non-null. Key and Value share the String wire type but are read with ReadString and
 * ReadBinary respectively.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class ReqCustomProperty : Thrift.Protocol.TBase
  {
    private CustomAction _action;
    private string _key;
    private byte[] _value;

    /// <summary>
    /// The flags record assignment, not content. Setting Key to null sets key to true, but Write
    /// still leaves it out.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool action;
      public bool key;
      public bool value;
    }

    public ReqCustomProperty() {
    }

    public CustomAction Action
    {
      get
      {
        return _action;
      }
      set
      {
        __isset.action = true;
        this._action = value;
      }
    }

    public string Key
    {
      get
      {
        return _key;
      }
      set
      {
        __isset.key = true;
        this._key = value;
      }
    }

    public byte[] Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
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
              // The i32 is stored as CustomAction without mapping, so a number with no named
              // member is kept as is.
              Action = (CustomAction)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Key = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Field 3 has the String wire type but is read as raw bytes, so no text decoding is
            // applied to it.
            if (field.Type == Thrift.Protocol.TType.String) {
              Value = iprot.ReadBinary();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCustomProperty");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.action) {
        field.Name = "action";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Action);
        oprot.WriteFieldEnd();
      }
      // Both the null check and the flag must pass. For example, Key = null leaves __isset.key
      // true yet sends nothing, so the reader sees field 2 as absent.
      if (Key != null && __isset.key) {
        field.Name = "key";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Key);
        oprot.WriteFieldEnd();
      }
      if (Value != null && __isset.value) {
        field.Name = "value";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCustomProperty(");
      __sb.Append("Action: ");
      __sb.Append(Action);
      __sb.Append(",Key: ");
      __sb.Append(Key);
      __sb.Append(",Value: ");
      // Appending a byte[] prints its type name, System.Byte[], not its contents. A null Key or
      // Value appends nothing.
      __sb.Append(Value);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
