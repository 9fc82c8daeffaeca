/*
 * Holds one optional integer, resetTo, under field id 1, and reads or writes it through the Thrift
 * protocol passed in, following the same flag rules as ResendRequest.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class SequenceReset : Thrift.Protocol.TBase
  {
    private int _resetTo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool resetTo;
    }

    public SequenceReset() {
    }

    public int ResetTo
    {
      get
      {
        return _resetTo;
      }
      set
      {
        // The flag, not the value, decides whether Write emits the field. ResetTo = 0 is therefore
        // sent, while a fresh instance sends only the stop marker.
        __isset.resetTo = true;
        this._resetTo = value;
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
            // A wrong wire type for id 1 is skipped, and ResetTo stays 0 with its flag false.
            if (field.Type == Thrift.Protocol.TType.I32) {
              ResetTo = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SequenceReset");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.resetTo) {
        field.Name = "resetTo";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResetTo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SequenceReset(");
      __sb.Append("ResetTo: ");
      // Prints 0 for an unset value, so the text cannot tell unset from 0.
      __sb.Append(ResetTo);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
