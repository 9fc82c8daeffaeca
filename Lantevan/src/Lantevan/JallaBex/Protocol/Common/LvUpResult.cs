/*
 * Moves twelve optional I32 values (IDs 1 to 12) across a Thrift protocol: current level and
 * experience, added and current gold and dollar amounts, a level, level-up coins, gems and item,
 * and energy with its maximum. Setters mark presence in __isset. Read decodes a field-tagged
 * stream through those setters, and Write emits only the flagged fields, so which fields travel
 * depends on what was assigned, not on the values. ToString shows all twelve.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class LvUpResult : Thrift.Protocol.TBase
  {
    private int _currentLevel;
    private int _currentExp;
    /// <summary>
    /// Backing values for the properties below. They are private, start at 0 and change only
    /// through the setters, which Read also uses.
    /// </summary>
    private int _addedGold;
    private int _addedDollar;
    private int _currentDollar;
    private int _currentGold;
    private int _level;
    private int _levelUpCoins;
    private int _levelUpGems;
    private int _levelUpItem;
    private int _energy;
    private int _maxEnergy;

    /// <summary>
    /// One flag per field, raised by the matching setter and cleared nowhere in this class. Reusing
    /// an instance for a second message therefore carries over flags from the first unless __isset
    /// is reset by hand.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentLevel;
      public bool currentExp;
      public bool addedGold;
      public bool addedDollar;
      public bool currentDollar;
      public bool currentGold;
      public bool level;
      public bool levelUpCoins;
      public bool levelUpGems;
      public bool levelUpItem;
      public bool energy;
      public bool maxEnergy;
    }

    public LvUpResult() {
    }

    /// <summary>
    /// All twelve properties follow this shape: the getter returns the stored int, and the setter
    /// stores it and raises its flag. A field never assigned reads as 0, the same as one explicitly
    /// set to 0, so use __isset to tell them apart.
    /// </summary>
    public int CurrentLevel
    {
      get
      {
        return _currentLevel;
      }
      set
      {
        __isset.currentLevel = true;
        this._currentLevel = value;
      }
    }

    public int CurrentExp
    {
      get
      {
        return _currentExp;
      }
      set
      {
        __isset.currentExp = true;
        this._currentExp = value;
      }
    }

    public int AddedGold
    {
      get
      {
        return _addedGold;
      }
      set
      {
        __isset.addedGold = true;
        this._addedGold = value;
      }
    }

    public int AddedDollar
    {
      get
      {
        return _addedDollar;
      }
      set
      {
        __isset.addedDollar = true;
        this._addedDollar = value;
      }
    }

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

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

    public int LevelUpCoins
    {
      get
      {
        return _levelUpCoins;
      }
      set
      {
        __isset.levelUpCoins = true;
        this._levelUpCoins = value;
      }
    }

    public int LevelUpGems
    {
      get
      {
        return _levelUpGems;
      }
      set
      {
        __isset.levelUpGems = true;
        this._levelUpGems = value;
      }
    }

    public int LevelUpItem
    {
      get
      {
        return _levelUpItem;
      }
      set
      {
        __isset.levelUpItem = true;
        this._levelUpItem = value;
      }
    }

    public int Energy
    {
      get
      {
        return _energy;
      }
      set
      {
        __isset.energy = true;
        this._energy = value;
      }
    }

    public int MaxEnergy
    {
      get
      {
        return _maxEnergy;
      }
      set
      {
        __isset.maxEnergy = true;
        this._maxEnergy = value;
      }
    }

    /// <summary>
    /// Loops on ReadFieldBegin and dispatches on the field ID. ReadStructBegin and ReadStructEnd
    /// bracket the loop, and ReadFieldEnd follows every field, whether matched or skipped, so the
    /// begin and end calls stay paired.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop-typed header is the only way out of the loop.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // Every case accepts only the I32 wire type. For example, a field 1 sent as I64 is
          // skipped whole, leaving CurrentLevel and its flag unchanged rather than being read as
          // the wrong type.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Assigning through the property, not the backing field, is what records the field
              // as present for a later Write.
              CurrentLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentExp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AddedGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AddedDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LevelUpCoins = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LevelUpGems = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LevelUpItem = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Energy = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxEnergy = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1 to 12 is skipped by its wire type, so fields this class does not
          // define do not stop decoding of the ones after them.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Opens the struct, writes each flagged field in ascending ID with its name, I32 type and ID,
    /// then closes with the stop marker. Example: after Read of a stream holding only field 1
    /// (value 8) and field 11 (value 40), CurrentLevel = 8 and Energy = 40 are flagged, so Write
    /// sends exactly fields 1 and 11 and nothing for the other ten.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LvUpResult");
      oprot.WriteStructBegin(struc);
      // The single TField is refilled before each field header, so every block must set Name, Type
      // and ID before calling WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The flag, not the value, decides inclusion: a CurrentLevel set to 0 is still written,
      // while one never assigned is omitted.
      if (__isset.currentLevel) {
        field.Name = "currentLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentExp) {
        field.Name = "currentExp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.addedGold) {
        field.Name = "addedGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.addedDollar) {
        field.Name = "addedDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      // Level (ID 7) is a separate field from CurrentLevel (ID 1). Each has its own flag and is
      // written independently.
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.levelUpCoins) {
        field.Name = "levelUpCoins";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LevelUpCoins);
        oprot.WriteFieldEnd();
      }
      if (__isset.levelUpGems) {
        field.Name = "levelUpGems";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LevelUpGems);
        oprot.WriteFieldEnd();
      }
      if (__isset.levelUpItem) {
        field.Name = "levelUpItem";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LevelUpItem);
        oprot.WriteFieldEnd();
      }
      if (__isset.energy) {
        field.Name = "energy";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Energy);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxEnergy) {
        field.Name = "maxEnergy";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxEnergy);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the reader's field loop; without it the reader would take the
      // following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists all twelve values in field-ID order whatever their flags, so unset fields appear as 0,
    /// and the output alone cannot show which fields were present.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LvUpResult(");
      __sb.Append("CurrentLevel: ");
      __sb.Append(CurrentLevel);
      __sb.Append(",CurrentExp: ");
      __sb.Append(CurrentExp);
      __sb.Append(",AddedGold: ");
      __sb.Append(AddedGold);
      __sb.Append(",AddedDollar: ");
      __sb.Append(AddedDollar);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",LevelUpCoins: ");
      __sb.Append(LevelUpCoins);
      __sb.Append(",LevelUpGems: ");
      __sb.Append(LevelUpGems);
      __sb.Append(",LevelUpItem: ");
      __sb.Append(LevelUpItem);
      __sb.Append(",Energy: ");
      __sb.Append(Energy);
      __sb.Append(",MaxEnergy: ");
      __sb.Append(MaxEnergy);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
