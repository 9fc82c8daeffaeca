/*
 * Carries a price, a PurchaseType for that price and an integer effect time, all encoded as Thrift
 * I32 fields 1 to 3. Setters mark each field present, Write emits only marked fields in id order,
 * and Read fills fields through the setters while reading past unknown ids or unexpected types.
 * All three members are value types, so no null test guards Write: a marked field is sent even
 * when it holds 0.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class VipToolInfo : Thrift.Protocol.TBase
  {
    private int _price;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _priceType;
    private int _vipEffectTime;

    /// <summary>
    /// Raised by the setters only; Read does not clear them, so a Read on a reused instance keeps
    /// fields the new input lacks.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool price;
      public bool priceType;
      public bool vipEffectTime;
    }

    public VipToolInfo() {
    }

    public int Price
    {
      get
      {
        return _price;
      }
      set
      {
        __isset.price = true;
        this._price = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType PriceType
    {
      get
      {
        return _priceType;
      }
      set
      {
        __isset.priceType = true;
        this._priceType = value;
      }
    }

    public int VipEffectTime
    {
      get
      {
        return _vipEffectTime;
      }
      set
      {
        __isset.vipEffectTime = true;
        this._vipEffectTime = value;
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
              Price = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast to PurchaseType without a range check, so any number is accepted,
              // including ones with no named member.
              PriceType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The setter marks the field, so a decoded 0 is kept as present and will be written
              // back out.
              VipEffectTime = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VipToolInfo");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field; each block resets name, type and id before
      // WriteFieldBegin, so any new block must set all three.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Price is left out when unmarked; a default 0 is not sent, while Price = 0 assigned
      // explicitly is.
      if (__isset.price) {
        field.Name = "price";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Price);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceType) {
        field.Name = "priceType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum is sent as its underlying int, matching the I32 cast that Read applies.
        oprot.WriteI32((int)PriceType);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipEffectTime) {
        field.Name = "vipEffectTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipEffectTime);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when nothing is marked, so a reader's loop always finds
      // the end of the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VipToolInfo(");
      __sb.Append("Price: ");
      __sb.Append(Price);
      __sb.Append(",PriceType: ");
      // An enum prints its member name, or its number when the value has no named member.
      __sb.Append(PriceType);
      __sb.Append(",VipEffectTime: ");
      __sb.Append(VipEffectTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
