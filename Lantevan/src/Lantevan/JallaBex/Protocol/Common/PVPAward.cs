/*
 * Moves seventeen optional I32 award values (IDs 1 to 17) across a Thrift protocol. They are
 * dollar amounts for a win and for start and shift ratings, a decal bonus, experience, reputation,
 * coin and coins, gems, honor, an item ID and count, score, cash and glory. Each setter marks its
 * field present in __isset. Read decodes a field-tagged stream through the setters, and Write
 * sends back only flagged fields in ID order, ending with a stop marker. ToString lists every
 * value without regard to presence.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class PVPAward : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing values, private and changed only through the setters below, which Read also uses;
    /// each starts at 0.
    /// </summary>
    private int _winDollar;
    private int _perfectStartDollar;
    private int _perfectShiftDollar;
    private int _greatShiftDollar;
    private int _goodShiftDollar;
    private int _decalBonus;
    private int _exp;
    private int _reputation;
    private int _coin;
    private int _coins;
    private int _gems;
    private int _honor;
    private int _itemId;
    private int _itemCount;
    private int _score;
    private int _cash;
    private int _glory;

    /// <summary>
    /// Presence flags, one per field. Setters raise them and nothing in this class lowers them, so
    /// a reused instance keeps flags from earlier assignments or reads until __isset is replaced.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool winDollar;
      public bool perfectStartDollar;
      public bool perfectShiftDollar;
      public bool greatShiftDollar;
      public bool goodShiftDollar;
      public bool decalBonus;
      public bool exp;
      public bool reputation;
      public bool coin;
      public bool coins;
      public bool gems;
      public bool honor;
      public bool itemId;
      public bool itemCount;
      public bool score;
      public bool cash;
      public bool glory;
    }

    public PVPAward() {
    }

    /// <summary>
    /// Every property has this shape. The getter returns the stored value even when its flag is
    /// false, so an unassigned field reads as 0, and only __isset distinguishes it from an explicit
    /// 0.
    /// </summary>
    public int WinDollar
    {
      get
      {
        return _winDollar;
      }
      set
      {
        __isset.winDollar = true;
        this._winDollar = value;
      }
    }

    public int PerfectStartDollar
    {
      get
      {
        return _perfectStartDollar;
      }
      set
      {
        __isset.perfectStartDollar = true;
        this._perfectStartDollar = value;
      }
    }

    public int PerfectShiftDollar
    {
      get
      {
        return _perfectShiftDollar;
      }
      set
      {
        __isset.perfectShiftDollar = true;
        this._perfectShiftDollar = value;
      }
    }

    public int GreatShiftDollar
    {
      get
      {
        return _greatShiftDollar;
      }
      set
      {
        __isset.greatShiftDollar = true;
        this._greatShiftDollar = value;
      }
    }

    public int GoodShiftDollar
    {
      get
      {
        return _goodShiftDollar;
      }
      set
      {
        __isset.goodShiftDollar = true;
        this._goodShiftDollar = value;
      }
    }

    public int DecalBonus
    {
      get
      {
        return _decalBonus;
      }
      set
      {
        __isset.decalBonus = true;
        this._decalBonus = value;
      }
    }

    public int Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public int Reputation
    {
      get
      {
        return _reputation;
      }
      set
      {
        __isset.reputation = true;
        this._reputation = value;
      }
    }

    /// <summary>
    /// Coin (ID 9) and Coins (ID 10) are independent fields with separate flags and separate wire
    /// entries; setting one leaves the other unchanged.
    /// </summary>
    public int Coin
    {
      get
      {
        return _coin;
      }
      set
      {
        __isset.coin = true;
        this._coin = value;
      }
    }

    public int Coins
    {
      get
      {
        return _coins;
      }
      set
      {
        __isset.coins = true;
        this._coins = value;
      }
    }

    public int Gems
    {
      get
      {
        return _gems;
      }
      set
      {
        __isset.gems = true;
        this._gems = value;
      }
    }

    public int Honor
    {
      get
      {
        return _honor;
      }
      set
      {
        __isset.honor = true;
        this._honor = value;
      }
    }

    public int ItemId
    {
      get
      {
        return _itemId;
      }
      set
      {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public int ItemCount
    {
      get
      {
        return _itemCount;
      }
      set
      {
        __isset.itemCount = true;
        this._itemCount = value;
      }
    }

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    /// <summary>
    /// cash and glory use lower-case property names but behave like the others: setting them raises
    /// their flags.
    /// </summary>
    public int cash
    {
      get
      {
        return _cash;
      }
      set
      {
        __isset.cash = true;
        this._cash = value;
      }
    }

    public int glory
    {
      get
      {
        return _glory;
      }
      set
      {
        __isset.glory = true;
        this._glory = value;
      }
    }

    /// <summary>
    /// Reads field headers until one has type Stop, then closes the struct. Each known ID that
    /// arrives with the I32 wire type is stored through its setter, and any other combination is
    /// skipped by type so the stream position stays correct. Fields not present keep their prior
    /// values and flags, and a repeated ID keeps the last value read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // ReadStructBegin comes first and ReadStructEnd last, matching the struct framing that Write
      // produces.
      iprot.ReadStructBegin();
      while (true)
      {
        // ReadFieldBegin returns the next field's header, whose Type and ID drive the rest of this
        // iteration.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // This is the loop's only exit; WriteFieldStop on the writing side produces this header.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // IDs 1 to 17 map one-to-one onto the properties in declaration order.
        switch (field.ID)
        {
          case 1:
            // The type is checked before each read. For example, ID 1 arriving as a string is
            // skipped, leaving WinDollar and its flag untouched instead of decoding string bytes
            // as an int.
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The setter call raises the flag, and that flag is what makes a later Write send
              // this field back.
              WinDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PerfectStartDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PerfectShiftDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GreatShiftDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GoodShiftDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DecalBonus = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Reputation = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Coin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Coins at ID 10 goes into its own property and is not merged with Coin at ID 9.
              Coins = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gems = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Honor = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ItemId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ItemCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // cash and glory are stored through their lower-case properties, which raise their
              // flags the same way as the others.
              cash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.I32) {
              glory = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 18 or 0, are skipped by type so they do not stop decoding of the
          // fields after them.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after matched and skipped fields alike, which keeps begin and end calls paired
        // for the protocol.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Frames the struct, writes each flagged field as a header (name, I32 type, ID) followed by
    /// its value, and finishes with the stop marker. Fields go out in ascending ID regardless of
    /// the order they were set. Example: set Gems = 3 and then Exp = 120, and the output holds
    /// field 7 (120), then field 11 (3), then the stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PVPAward");
      oprot.WriteStructBegin(struc);
      // The same TField instance is refilled for every field, so each block assigns all of Name,
      // Type and ID before calling WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Inclusion depends only on the flag: a WinDollar set to 0 is written, and a WinDollar never
      // set is not.
      if (__isset.winDollar) {
        field.Name = "winDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.perfectStartDollar) {
        field.Name = "perfectStartDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PerfectStartDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.perfectShiftDollar) {
        field.Name = "perfectShiftDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PerfectShiftDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.greatShiftDollar) {
        field.Name = "greatShiftDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GreatShiftDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.goodShiftDollar) {
        field.Name = "goodShiftDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoodShiftDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalBonus) {
        field.Name = "decalBonus";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalBonus);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (__isset.reputation) {
        field.Name = "reputation";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Reputation);
        oprot.WriteFieldEnd();
      }
      if (__isset.coin) {
        field.Name = "coin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Coin);
        oprot.WriteFieldEnd();
      }
      if (__isset.coins) {
        field.Name = "coins";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Coins);
        oprot.WriteFieldEnd();
      }
      if (__isset.gems) {
        field.Name = "gems";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gems);
        oprot.WriteFieldEnd();
      }
      if (__isset.honor) {
        field.Name = "honor";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Honor);
        oprot.WriteFieldEnd();
      }
      if (__isset.itemId) {
        field.Name = "itemId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemId);
        oprot.WriteFieldEnd();
      }
      // ItemId (13) and ItemCount (14) have separate flags, so either can be sent without the
      // other.
      if (__isset.itemCount) {
        field.Name = "itemCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.cash) {
        field.Name = "cash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(cash);
        oprot.WriteFieldEnd();
      }
      if (__isset.glory) {
        field.Name = "glory";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(glory);
        oprot.WriteFieldEnd();
      }
      // Without the stop marker, the reader's loop would not end at this struct and would treat
      // the next bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appends all seventeen values in ID order with labels and ignores __isset, so an absent field
    /// prints as 0 just like an explicit zero. Example: a new instance with only Score = 50 set
    /// prints WinDollar: 0 through ItemCount: 0, then Score: 50, cash: 0 and glory: 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PVPAward(");
      __sb.Append("WinDollar: ");
      __sb.Append(WinDollar);
      __sb.Append(",PerfectStartDollar: ");
      __sb.Append(PerfectStartDollar);
      __sb.Append(",PerfectShiftDollar: ");
      __sb.Append(PerfectShiftDollar);
      __sb.Append(",GreatShiftDollar: ");
      __sb.Append(GreatShiftDollar);
      __sb.Append(",GoodShiftDollar: ");
      __sb.Append(GoodShiftDollar);
      __sb.Append(",DecalBonus: ");
      __sb.Append(DecalBonus);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",Reputation: ");
      __sb.Append(Reputation);
      __sb.Append(",Coin: ");
      __sb.Append(Coin);
      __sb.Append(",Coins: ");
      __sb.Append(Coins);
      __sb.Append(",Gems: ");
      __sb.Append(Gems);
      __sb.Append(",Honor: ");
      __sb.Append(Honor);
      __sb.Append(",ItemId: ");
      __sb.Append(ItemId);
      __sb.Append(",ItemCount: ");
      __sb.Append(ItemCount);
      __sb.Append(",Score: ");
      __sb.Append(Score);
      __sb.Append(",cash: ");
      __sb.Append(cash);
      __sb.Append(",glory: ");
      __sb.Append(glory);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
