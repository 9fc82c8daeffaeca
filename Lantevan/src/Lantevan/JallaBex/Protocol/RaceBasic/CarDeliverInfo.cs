/*
 * Carries delivery data for a car over the Thrift protocol: a nested CarInfo, an int LeftDuration
 * and an int InstantDeliverCost, as fields 1 to 3. Each property setter raises a matching flag in
 * __isset. Read fills the properties through those setters, and Write emits only flagged fields,
 * so a field reaches the wire only once it has been assigned or read. ToString prints every
 * property whatever its flag.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class CarDeliverInfo : Thrift.Protocol.TBase
  {
    private CarInfo _boughtCar;
    private int _leftDuration;
    private int _instantDeliverCost;

    /// <summary>
    /// Presence flags: a new instance has all of them false, and nothing in this class clears one,
    /// so a value once set keeps being written.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool boughtCar;
      public bool leftDuration;
      public bool instantDeliverCost;
    }

    public CarDeliverInfo() {
    }

    public CarInfo BoughtCar
    {
      get
      {
        return _boughtCar;
      }
      set
      {
        __isset.boughtCar = true;
        this._boughtCar = value;
      }
    }

    public int LeftDuration
    {
      get
      {
        return _leftDuration;
      }
      set
      {
        __isset.leftDuration = true;
        this._leftDuration = value;
      }
    }

    public int InstantDeliverCost
    {
      get
      {
        return _instantDeliverCost;
      }
      set
      {
        __isset.instantDeliverCost = true;
        this._instantDeliverCost = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by ID and expected type; an unknown ID or
    /// a wrong type is skipped whole so the stream stays aligned. Fields missing from the input
    /// keep their earlier values and flags, since nothing is reset first.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh CarInfo is built for each occurrence and reads its own nested fields, so a
              // repeated field 1 replaces the earlier car.
              BoughtCar = new CarInfo();
              BoughtCar.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LeftDuration = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              InstantDeliverCost = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarDeliverInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Because of the null check, assigning null still sets the flag but writes nothing for field
      // 1.
      if (BoughtCar != null && __isset.boughtCar) {
        field.Name = "boughtCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        BoughtCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value fields depend on the flag alone, so an assigned 0 is still written.
      if (__isset.leftDuration) {
        field.Name = "leftDuration";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeftDuration);
        oprot.WriteFieldEnd();
      }
      if (__isset.instantDeliverCost) {
        field.Name = "instantDeliverCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InstantDeliverCost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarDeliverInfo(");
      __sb.Append("BoughtCar: ");
      __sb.Append(BoughtCar== null ? "<null>" : BoughtCar.ToString());
      __sb.Append(",LeftDuration: ");
      __sb.Append(LeftDuration);
      __sb.Append(",InstantDeliverCost: ");
      __sb.Append(InstantDeliverCost);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
