/*
 * Thrift struct pairing a 32-bit Time with a one-byte OpType. Each property setter raises a flag
 * in __isset, Read fills the properties through those setters, and Write sends only the flagged
 * fields, so a value read in is written back out while one never set or received stays off the
 * wire.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class CarOperator : Thrift.Protocol.TBase
  {
    private int _time;
    private byte _opType;

    public Isset __isset;
    /// <summary>
    /// One flag per field; a flag raised by a setter or by Read stays true, and Read does not clear
    /// flags left from earlier data on the same instance.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool time;
      public bool opType;
    }

    public CarOperator() {
    }

    public int Time
    {
      get
      {
        return _time;
      }
      set
      {
        __isset.time = true;
        this._time = value;
      }
    }

    public byte OpType
    {
      get
      {
        return _opType;
      }
      set
      {
        __isset.opType = true;
        this._opType = value;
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
            // A field with ID 1 but a type other than I32 is skipped, leaving Time and its flag as
            // they were.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Time = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              OpType = iprot.ReadByte();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarOperator");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An unset Time is omitted, while a Time explicitly set to 0 is still written.
      if (__isset.time) {
        field.Name = "time";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time);
        oprot.WriteFieldEnd();
      }
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(OpType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Both values print whether or not they are set, so an unset field shows as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarOperator(");
      __sb.Append("Time: ");
      __sb.Append(Time);
      __sb.Append(",OpType: ");
      __sb.Append(OpType);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
