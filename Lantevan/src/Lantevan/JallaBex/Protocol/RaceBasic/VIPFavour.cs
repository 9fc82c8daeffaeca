/*
 * Holds four integers and four doubles as a Thrift struct with field IDs 1 to 8, and converts it
 * to and from a Thrift protocol. Each setter sets the matching __isset flag. Read assigns through
 * those setters, and Write sends a member only when its flag is true, in ID order. All members are
 * value types, so an unset member still reads as 0 or 0.0 on the object; only the flag tells an
 * unset member from a real zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class VIPFavour : Thrift.Protocol.TBase
  {
    private int _level;
    private int _lastDays;
    private int _gas;
    private double _carPurchaseDiscount;
    private double _gasRecoverDiscount;
    private double _carDeliverDiscount;
    private double _colorDecalDiscount;
    private int _maxFriendNum;

    /// <summary>
    /// There is one flag per member, declared in the same order as the field IDs. All flags start
    /// false, so a new instance writes only the Stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool level;
      public bool lastDays;
      public bool gas;
      public bool carPurchaseDiscount;
      public bool gasRecoverDiscount;
      public bool carDeliverDiscount;
      public bool colorDecalDiscount;
      public bool maxFriendNum;
    }

    public VIPFavour() {
    }

    /// <summary>
    /// Level through MaxFriendNum share one pattern: the getter returns the backing field, and the
    /// setter also raises that member's flag, even when the new value equals the old one.
    /// </summary>
    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int LastDays
    {
      get
      {
        return _lastDays;
      }
      set
      {
        __isset.lastDays = true;
        this._lastDays = value;
      }
    }

    public int Gas
    {
      get
      {
        return _gas;
      }
      set
      {
        __isset.gas = true;
        this._gas = value;
      }
    }

    /// <summary>
    /// The four double members are not range-checked here. Any double, including a negative one,
    /// NaN or infinity, is stored as given.
    /// </summary>
    public double CarPurchaseDiscount
    {
      get
      {
        return _carPurchaseDiscount;
      }
      set
      {
        __isset.carPurchaseDiscount = true;
        this._carPurchaseDiscount = value;
      }
    }

    public double GasRecoverDiscount
    {
      get
      {
        return _gasRecoverDiscount;
      }
      set
      {
        __isset.gasRecoverDiscount = true;
        this._gasRecoverDiscount = value;
      }
    }

    public double CarDeliverDiscount
    {
      get
      {
        return _carDeliverDiscount;
      }
      set
      {
        __isset.carDeliverDiscount = true;
        this._carDeliverDiscount = value;
      }
    }

    public double ColorDecalDiscount
    {
      get
      {
        return _colorDecalDiscount;
      }
      set
      {
        __isset.colorDecalDiscount = true;
        this._colorDecalDiscount = value;
      }
    }

    public int MaxFriendNum
    {
      get
      {
        return _maxFriendNum;
      }
      set
      {
        __isset.maxFriendNum = true;
        this._maxFriendNum = value;
      }
    }

    /// <summary>
    /// Read does not reset flags or values first, so reading into a reused object merges the new
    /// fields over the old ones. For example, a previous Gas survives if the new stream lacks field
    /// 3.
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
          // IDs 1, 2, 3 and 8 must carry I32, and IDs 4 to 7 must carry Double. A mismatched type
          // is skipped rather than converted, so an I32 sent for a discount leaves that discount
          // unset.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LastDays = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gas = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              CarPurchaseDiscount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Double) {
              GasRecoverDiscount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Double) {
              CarDeliverDiscount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Double) {
              ColorDecalDiscount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxFriendNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 8 are skipped, so extra fields do not stop the parse.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VIPFavour");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every member. Each block overwrites Name, Type and ID
      // before calling WriteFieldBegin, so those three assignments must stay together in every
      // block.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastDays) {
        field.Name = "lastDays";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastDays);
        oprot.WriteFieldEnd();
      }
      if (__isset.gas) {
        field.Name = "gas";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gas);
        oprot.WriteFieldEnd();
      }
      // Example: with only Level 3 and CarPurchaseDiscount 0.8 set, the output is field 1 (I32 3),
      // then field 4 (Double 0.8), then Stop.
      if (__isset.carPurchaseDiscount) {
        field.Name = "carPurchaseDiscount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CarPurchaseDiscount);
        oprot.WriteFieldEnd();
      }
      if (__isset.gasRecoverDiscount) {
        field.Name = "gasRecoverDiscount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(GasRecoverDiscount);
        oprot.WriteFieldEnd();
      }
      if (__isset.carDeliverDiscount) {
        field.Name = "carDeliverDiscount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CarDeliverDiscount);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorDecalDiscount) {
        field.Name = "colorDecalDiscount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(ColorDecalDiscount);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxFriendNum) {
        field.Name = "maxFriendNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxFriendNum);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field loop in Read. Without it, the reader would treat the
      // following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all eight members whatever their flags, so an unset member shows as 0. Doubles are
    /// formatted with the current culture, so the decimal separator can vary.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VIPFavour(");
      __sb.Append("Level: ");
      __sb.Append(Level);
      __sb.Append(",LastDays: ");
      __sb.Append(LastDays);
      __sb.Append(",Gas: ");
      __sb.Append(Gas);
      __sb.Append(",CarPurchaseDiscount: ");
      __sb.Append(CarPurchaseDiscount);
      __sb.Append(",GasRecoverDiscount: ");
      __sb.Append(GasRecoverDiscount);
      __sb.Append(",CarDeliverDiscount: ");
      __sb.Append(CarDeliverDiscount);
      __sb.Append(",ColorDecalDiscount: ");
      __sb.Append(ColorDecalDiscount);
      __sb.Append(",MaxFriendNum: ");
      __sb.Append(MaxFriendNum);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
