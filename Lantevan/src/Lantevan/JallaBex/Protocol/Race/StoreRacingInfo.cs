/*
 * Carries a racing record of eight fields, each of which may be absent, including a nested Award,
 * and moves it through Thrift. Setters flag each field in __isset. Write sends only flagged
 * fields, and for the two strings and the Award it also requires a non-null value. Read loops over
 * incoming fields by ID until the stop marker and assigns through the setters, so decoded fields
 * end up flagged. The nested Award is decoded by its own Read. ToString lists all eight values and
 * prints <null> for a missing Award.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class StoreRacingInfo : Thrift.Protocol.TBase
  {
    private string _racingUuid;
    private RacingStatus _raceStatus;
    private string _carUUID;
    private int _rankInRace;
    private int _remainRaceCnt;
    private int _repuLv;
    private int _secondRemain;
    private Lantevan.JallaBex.Protocol.Common.Award _currentAward;

    /// <summary>
    /// One presence flag per field, all false until a setter runs. Write checks these flags, not
    /// the values, so a field whose flag is false is left out even if it holds data.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool raceStatus;
      public bool carUUID;
      public bool rankInRace;
      public bool remainRaceCnt;
      public bool repuLv;
      public bool secondRemain;
      public bool currentAward;
    }

    public StoreRacingInfo() {
    }

    public string RacingUuid
    {
      get
      {
        return _racingUuid;
      }
      set
      {
        // The flag is raised even for null, but Write also checks for null, so a null RacingUuid
        // is still left out.
        __isset.racingUuid = true;
        this._racingUuid = value;
      }
    }

    public RacingStatus RaceStatus
    {
      get
      {
        return _raceStatus;
      }
      set
      {
        __isset.raceStatus = true;
        this._raceStatus = value;
      }
    }

    public string CarUUID
    {
      get
      {
        return _carUUID;
      }
      set
      {
        __isset.carUUID = true;
        this._carUUID = value;
      }
    }

    public int RankInRace
    {
      get
      {
        return _rankInRace;
      }
      set
      {
        __isset.rankInRace = true;
        this._rankInRace = value;
      }
    }

    public int RemainRaceCnt
    {
      get
      {
        return _remainRaceCnt;
      }
      set
      {
        __isset.remainRaceCnt = true;
        this._remainRaceCnt = value;
      }
    }

    public int RepuLv
    {
      get
      {
        return _repuLv;
      }
      set
      {
        __isset.repuLv = true;
        this._repuLv = value;
      }
    }

    public int SecondRemain
    {
      get
      {
        return _secondRemain;
      }
      set
      {
        __isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.Award CurrentAward
    {
      get
      {
        return _currentAward;
      }
      set
      {
        __isset.currentAward = true;
        this._currentAward = value;
      }
    }

    /// <summary>
    /// Decodes into this existing instance without clearing it, so reusing an object keeps any
    /// field the new input lacks. A wire type that does not match the expected one for an ID is
    /// skipped and leaves that property unchanged.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw 32-bit value is cast to RacingStatus without a range check, so numbers
              // with no named member are kept as they are.
              RaceStatus = (RacingStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RankInRace = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainRaceCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RepuLv = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SecondRemain = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // A fresh Award is created and flagged before its Read consumes the nested struct up
            // to that struct's own stop marker. A repeated field 8 therefore replaces the earlier
            // Award rather than merging into it.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CurrentAward = new Lantevan.JallaBex.Protocol.Common.Award();
              CurrentAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are read past with Skip, which keeps the stream aligned for the fields
          // that follow.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits flagged fields in ID order 1 to 8, reusing one TField whose Name, Type and ID are set
    /// again before each WriteFieldBegin, and ends with the stop marker that Read needs.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreRacingInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions are needed: the flag says the field was assigned, and the null check keeps
      // WriteString from being handed null.
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceStatus) {
        field.Name = "raceStatus";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceStatus);
        oprot.WriteFieldEnd();
      }
      if (CarUUID != null && __isset.carUUID) {
        field.Name = "carUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankInRace) {
        field.Name = "rankInRace";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RankInRace);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainRaceCnt) {
        field.Name = "remainRaceCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainRaceCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.repuLv) {
        field.Name = "repuLv";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepuLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      // The nested Award writes its own fields and stop marker between this field's begin and end,
      // the layout that the Read case for ID 8 expects.
      if (CurrentAward != null && __isset.currentAward) {
        field.Name = "currentAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        CurrentAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all eight values whether flagged or not. CurrentAward is guarded because calling
    /// ToString on null would throw, while strings go straight to Append, which adds nothing for
    /// null.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreRacingInfo(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",RaceStatus: ");
      __sb.Append(RaceStatus);
      __sb.Append(",CarUUID: ");
      __sb.Append(CarUUID);
      __sb.Append(",RankInRace: ");
      __sb.Append(RankInRace);
      __sb.Append(",RemainRaceCnt: ");
      __sb.Append(RemainRaceCnt);
      __sb.Append(",RepuLv: ");
      __sb.Append(RepuLv);
      __sb.Append(",SecondRemain: ");
      __sb.Append(SecondRemain);
      __sb.Append(",CurrentAward: ");
      __sb.Append(CurrentAward== null ? "<null>" : CurrentAward.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
