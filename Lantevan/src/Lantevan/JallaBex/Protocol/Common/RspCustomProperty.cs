/*
 * Wraps a single binary payload as Thrift field 1, sent with the String wire type that Thrift uses
 * for both text and raw bytes. The Value setter raises its __isset flag, and Write emits the field
 * only when that flag is set and the array is not null.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class RspCustomProperty : Thrift.Protocol.TBase
  {
    private byte[] _value;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool value;
    }

    public RspCustomProperty() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              // ReadBinary returns the raw bytes without any text decoding.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCustomProperty");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning null through the setter still raises the flag, so the null check is what keeps
      // Write from emitting a null array.
      if (Value != null && __isset.value) {
        field.Name = "value";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCustomProperty(");
      __sb.Append("Value: ");
      // Appending a byte array adds its type name rather than its contents, and a null Value adds
      // nothing.
      __sb.Append(Value);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
