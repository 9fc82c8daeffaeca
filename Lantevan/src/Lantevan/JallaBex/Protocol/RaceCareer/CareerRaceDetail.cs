/*
 * Describes one race of a career series as a Thrift struct. It holds a difficulty byte, a nested
 * NPCCar, reward and experience amounts, a dialogue string and three 16-bit thresholds for start
 * and shift judging. Setters raise the matching __isset flag, and Write sends only flagged fields
 * in ID order 1–11, handing the car to NPCCar.Write. Read accepts fields in any order and hands
 * field 2 to NPCCar.Read. Fields a peer leaves out keep C# defaults, 0 or null, with their flags
 * false.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  /// <summary>
  /// 生涯中的每一局的情况
  /// </summary>
  [System.Serializable]
  public class CareerRaceDetail : Thrift.Protocol.TBase
  {
    private byte _raceLevel;
    private NPCCar _npcCar;
    /// <summary>
    /// Reward amounts are signed 32-bit; any int, negatives included, is written and read
    /// unchanged.
    /// </summary>
    private int _bonusGold;
    private int _bonusDollor;
    private int _bonusExp;
    private int _failedExp;
    private string _talkMessage;
    private int _repution;
    /// <summary>
    /// The three thresholds are shorts, −32768 to 32767, sent as I16 under IDs 9–11.
    /// </summary>
    private short _startLv;
    private short _minShiftLv;
    private short _maxShiftLv;

    /// <summary>
    /// Public presence flags; Write consults them, and clearing one by hand omits that field while
    /// keeping its value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool raceLevel;
      public bool npcCar;
      public bool bonusGold;
      public bool bonusDollor;
      public bool bonusExp;
      public bool failedExp;
      public bool talkMessage;
      public bool repution;
      public bool startLv;
      public bool minShiftLv;
      public bool maxShiftLv;
    }

    public CareerRaceDetail() {
    }

    /// <summary>
    /// 比赛的难度
    /// </summary>
    public byte RaceLevel
    {
      get
      {
        return _raceLevel;
      }
      set
      {
        __isset.raceLevel = true;
        this._raceLevel = value;
      }
    }

    /// <summary>
    /// NPC基本信息
    /// </summary>
    public NPCCar NpcCar
    {
      get
      {
        return _npcCar;
      }
      set
      {
        // Flags the field even for null; Write still skips it because it also checks NpcCar for
        // null.
        __isset.npcCar = true;
        this._npcCar = value;
      }
    }

    /// <summary>
    /// 生涯比赛中处理固定的奖励之后的额外奖励
    /// </summary>
    public int BonusGold
    {
      get
      {
        return _bonusGold;
      }
      set
      {
        __isset.bonusGold = true;
        this._bonusGold = value;
      }
    }

    /// <summary>
    /// 生涯比赛中处理固定的奖励之后的额外奖励
    /// </summary>
    public int BonusDollor
    {
      get
      {
        return _bonusDollor;
      }
      set
      {
        __isset.bonusDollor = true;
        this._bonusDollor = value;
      }
    }

    /// <summary>
    /// 生涯比赛中处理固定的奖励之后的额外奖励
    /// </summary>
    public int BonusExp
    {
      get
      {
        return _bonusExp;
      }
      set
      {
        __isset.bonusExp = true;
        this._bonusExp = value;
      }
    }

    /// <summary>
    /// 生涯比赛失败后的经验值
    /// </summary>
    public int FailedExp
    {
      get
      {
        return _failedExp;
      }
      set
      {
        __isset.failedExp = true;
        this._failedExp = value;
      }
    }

    /// <summary>
    /// 生涯模式中DJ的话对白
    /// </summary>
    public string TalkMessage
    {
      get
      {
        return _talkMessage;
      }
      set
      {
        __isset.talkMessage = true;
        this._talkMessage = value;
      }
    }

    /// <summary>
    /// 生涯比赛中处理固定的奖励之后的额外奖励
    /// </summary>
    public int Repution
    {
      get
      {
        return _repution;
      }
      set
      {
        __isset.repution = true;
        this._repution = value;
      }
    }

    /// <summary>
    /// 起步时机的判定
    /// </summary>
    public short StartLv
    {
      get
      {
        return _startLv;
      }
      set
      {
        // Like every setter here, this flags the field even for 0, so an explicit zero threshold
        // is transmitted.
        __isset.startLv = true;
        this._startLv = value;
      }
    }

    /// <summary>
    /// 换档判定下限
    /// </summary>
    public short MinShiftLv
    {
      get
      {
        return _minShiftLv;
      }
      set
      {
        __isset.minShiftLv = true;
        this._minShiftLv = value;
      }
    }

    /// <summary>
    /// 换挡判定上限
    /// </summary>
    public short MaxShiftLv
    {
      get
      {
        return _maxShiftLv;
      }
      set
      {
        __isset.maxShiftLv = true;
        this._maxShiftLv = value;
      }
    }

    /// <summary>
    /// Reads fields until Stop in any order. Each case takes a field only when its wire type
    /// matches: Byte, Struct, I32, String or I16 as declared. Otherwise it skips the field, leaving
    /// property and flag untouched. No state is reset first, and a repeated ID overwrites the
    /// earlier value.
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
            if (field.Type == Thrift.Protocol.TType.Byte) {
              RaceLevel = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new NPCCar is built for each field 2 seen, replacing any earlier one. Its Read
              // consumes the nested struct through its own Stop and end, so the ReadFieldEnd below
              // lines up with this struct's next field.
              NpcCar = new NPCCar();
              NpcCar.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // IDs 3, 4 and 5 carry the three bonus amounts; swapping IDs at one end would
              // mislabel rewards with no error, since all share type I32.
              BonusGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BonusDollor = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BonusExp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FailedExp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              // A received string replaces TalkMessage and flags it; a field of another type
              // leaves the old text in place.
              TalkMessage = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Repution = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I16) {
              StartLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I16) {
              MinShiftLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I16) {
              MaxShiftLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including nested data, so the stream stays aligned.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped ones included, to keep the protocol's begin/end pairs
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order 1–11. NpcCar and TalkMessage also need a non-null value,
    /// so a flagged null is quietly left out. A new instance writes only the Stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CareerRaceDetail");
      oprot.WriteStructBegin(struc);
      // The same TField is refilled before each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.raceLevel) {
        field.Name = "raceLevel";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(RaceLevel);
        oprot.WriteFieldEnd();
      }
      if (NpcCar != null && __isset.npcCar) {
        field.Name = "npcCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // NPCCar.Write emits its own struct begin, fields, Stop and end between this field's begin
        // and end.
        NpcCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusGold) {
        field.Name = "bonusGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusDollor) {
        field.Name = "bonusDollor";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusDollor);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusExp) {
        field.Name = "bonusExp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.failedExp) {
        field.Name = "failedExp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FailedExp);
        oprot.WriteFieldEnd();
      }
      // Both the null check and the flag must pass; setting TalkMessage to null flags it but sends
      // nothing.
      if (TalkMessage != null && __isset.talkMessage) {
        field.Name = "talkMessage";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TalkMessage);
        oprot.WriteFieldEnd();
      }
      if (__isset.repution) {
        field.Name = "repution";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Repution);
        oprot.WriteFieldEnd();
      }
      if (__isset.startLv) {
        field.Name = "startLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(StartLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.minShiftLv) {
        field.Name = "minShiftLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(MinShiftLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxShiftLv) {
        field.Name = "maxShiftLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(MaxShiftLv);
        oprot.WriteFieldEnd();
      }
      // The reader's loop ends only on this Stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every value regardless of flags. A null NpcCar shows as "&lt;null&gt;", while a null
    /// TalkMessage appends nothing, e.g. "CareerRaceDetail(RaceLevel: 0,NpcCar:
    /// &lt;null&gt;,…,TalkMessage: ,Repution: 0,…)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CareerRaceDetail(");
      __sb.Append("RaceLevel: ");
      __sb.Append(RaceLevel);
      __sb.Append(",NpcCar: ");
      __sb.Append(NpcCar == null ? "<null>" : NpcCar.ToString());
      __sb.Append(",BonusGold: ");
      __sb.Append(BonusGold);
      __sb.Append(",BonusDollor: ");
      __sb.Append(BonusDollor);
      __sb.Append(",BonusExp: ");
      __sb.Append(BonusExp);
      __sb.Append(",FailedExp: ");
      __sb.Append(FailedExp);
      __sb.Append(",TalkMessage: ");
      __sb.Append(TalkMessage);
      __sb.Append(",Repution: ");
      __sb.Append(Repution);
      __sb.Append(",StartLv: ");
      __sb.Append(StartLv);
      __sb.Append(",MinShiftLv: ");
      __sb.Append(MinShiftLv);
      __sb.Append(",MaxShiftLv: ");
      __sb.Append(MaxShiftLv);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
