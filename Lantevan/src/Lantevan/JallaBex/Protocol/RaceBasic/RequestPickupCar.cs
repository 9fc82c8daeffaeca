/*
 * Request with three optional fields: a car uuid string as Thrift field 1, an int tier as I32
 * field 2 and an instant boolean as field 3. Setters raise matching __isset flags. Write checks
 * those flags, plus non-null for the uuid, before emitting each field in ID order. Read assigns
 * through the setters, so a decoded instance reports which fields it received.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestPickupCar : Thrift.Protocol.TBase
  {
    private string _carUuid;
    private int _tier;
    private bool _instant;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carUuid;
      public bool tier;
      public bool instant;
    }

    public RequestPickupCar() {
    }

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public bool Instant
    {
      get
      {
        return _instant;
      }
      set
      {
        __isset.instant = true;
        this._instant = value;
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
        // Each known ID also checks the wire type; a mismatch such as field 2 arriving as a string
        // is skipped, leaving that property and its flag unchanged.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // A tier sent twice ends with the later value, since each read overwrites through
              // the setter.
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Instant = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestPickupCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // CarUuid = null raises the flag but still leaves field 1 off the wire.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      // An unset tier is omitted rather than sent as 0; the receiver then reads Tier as 0 with
      // __isset.tier false.
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.instant) {
        field.Name = "instant";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Instant);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Prints every value regardless of flags, e.g. with only Tier = 3 set it gives
      // RequestPickupCar(CarUuid: ,Tier: 3,Instant: False).
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestPickupCar(");
      __sb.Append("CarUuid: ");
      __sb.Append(CarUuid);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Instant: ");
      __sb.Append(Instant);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
