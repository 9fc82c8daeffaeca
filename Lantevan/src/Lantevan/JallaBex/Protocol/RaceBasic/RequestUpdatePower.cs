/*
 * Wraps a single optional int, Power, as Thrift field 1 for encoding and decoding. Read walks the
 * fields until the stop marker and stores an I32 field 1 through the Power setter. Write sends
 * field 1 only when __isset.power is true, then writes the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestUpdatePower : Thrift.Protocol.TBase
  {
    private int _power;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool power;
    }

    public RequestUpdatePower() {
    }

    public int Power
    {
      get
      {
        return _power;
      }
      set
      {
        // Write checks this flag, not the value, so a Power of 0 assigned here is still sent,
        // while a Power that was never assigned is left out.
        __isset.power = true;
        this._power = value;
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
              Power = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID other than 1 is skipped by its wire type, so decoding continues at the next
          // field header instead of failing.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpdatePower");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.power) {
        field.Name = "power";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestUpdatePower(");
      __sb.Append("Power: ");
      // Uses the stored field, so a Power that was never set reads as 0.
      __sb.Append(Power);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
