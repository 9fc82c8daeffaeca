/*
 * A Thrift struct describing one race configuration: integer, boolean, string and enum scalars in
 * fields 1 to 10, a set of award types in field 11, a map from integer keys to Award structs in
 * field 12, and a list of integers in field 13. Each property setter raises a matching __isset
 * flag. Read fills the properties through those setters while walking the field stream to the stop
 * marker. Write walks fields 1 to 13 in order and emits only those whose flag is set and, for
 * reference types, whose value is non-null. Fields with unknown IDs or unexpected wire types are
 * skipped, so they do not stop parsing.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class RacingInfoHeader : Thrift.Protocol.TBase
  {
    private int _racingInfoID;
    private RacingType _type;
    private string _title;
    private RacingLen _raceLen;
    private int _color;
    private bool _hasOperation;
    private bool _useN;
    private int _bodyExpense;
    private int _maxRaceCnt;
    private int _careerUnlockNum;
    /// <summary>
    /// Holds AwardType values, which are read and written as 32-bit integers inside a Thrift set.
    /// </summary>
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardType> _awardTypeSet;
    private System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.Award> _rankAward;
    private System.Collections.Generic.List<int> _carLimit;

    /// <summary>
    /// Flags tracking which properties were assigned. Value-type fields cannot be null, so for them
    /// this flag alone decides whether Write emits the field, and a deliberate 0 or false is still
    /// written once assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingInfoID;
      public bool type;
      public bool title;
      public bool raceLen;
      public bool color;
      public bool hasOperation;
      public bool useN;
      public bool bodyExpense;
      public bool maxRaceCnt;
      public bool careerUnlockNum;
      public bool awardTypeSet;
      public bool rankAward;
      public bool carLimit;
    }

    /// <summary>
    /// Leaves every flag false, so a freshly built header writes as an empty struct with just the
    /// stop marker.
    /// </summary>
    public RacingInfoHeader() {
    }

    /// <summary>
    /// Setting any property marks it present, even when the value is the default: after
    /// RacingInfoID = 0 the struct writes field 1 with value 0, while an untouched RacingInfoID is
    /// omitted.
    /// </summary>
    public int RacingInfoID
    {
      get
      {
        return _racingInfoID;
      }
      set
      {
        __isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }

    public RacingType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// Title can be assigned null; the flag is then set, but Write still leaves field 3 out because
    /// of its null check.
    /// </summary>
    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        __isset.title = true;
        this._title = value;
      }
    }

    public RacingLen RaceLen
    {
      get
      {
        return _raceLen;
      }
      set
      {
        __isset.raceLen = true;
        this._raceLen = value;
      }
    }

    public int Color
    {
      get
      {
        return _color;
      }
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    public bool HasOperation
    {
      get
      {
        return _hasOperation;
      }
      set
      {
        __isset.hasOperation = true;
        this._hasOperation = value;
      }
    }

    public bool UseN
    {
      get
      {
        return _useN;
      }
      set
      {
        __isset.useN = true;
        this._useN = value;
      }
    }

    public int BodyExpense
    {
      get
      {
        return _bodyExpense;
      }
      set
      {
        __isset.bodyExpense = true;
        this._bodyExpense = value;
      }
    }

    public int MaxRaceCnt
    {
      get
      {
        return _maxRaceCnt;
      }
      set
      {
        __isset.maxRaceCnt = true;
        this._maxRaceCnt = value;
      }
    }

    public int CareerUnlockNum
    {
      get
      {
        return _careerUnlockNum;
      }
      set
      {
        __isset.careerUnlockNum = true;
        this._careerUnlockNum = value;
      }
    }

    /// <summary>
    /// Collection setters store the given instance itself, so any changes made to that instance
    /// after assignment are what Write serialises.
    /// </summary>
    public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardType> AwardTypeSet
    {
      get
      {
        return _awardTypeSet;
      }
      set
      {
        __isset.awardTypeSet = true;
        this._awardTypeSet = value;
      }
    }

    public System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.Award> RankAward
    {
      get
      {
        return _rankAward;
      }
      set
      {
        __isset.rankAward = true;
        this._rankAward = value;
      }
    }

    public System.Collections.Generic.List<int> CarLimit
    {
      get
      {
        return _carLimit;
      }
      set
      {
        __isset.carLimit = true;
        this._carLimit = value;
      }
    }

    /// <summary>
    /// Loops field by field until the stop marker. Each case checks the wire type before reading,
    /// because reading the wrong type would desynchronise the stream, and a mismatched field is
    /// skipped whole. For example, if field 2 arrives as a string it is skipped, leaving Type at
    /// its default and __isset.type false.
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
            // Every scalar case follows the same pattern: a matching wire type is read through the
            // setter, and anything else is skipped.
            if (field.Type == Thrift.Protocol.TType.I32) {
              RacingInfoID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does not validate, so an integer outside the RacingType members is stored
              // as it is and written back unchanged.
              Type = (RacingType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RaceLen = (RacingLen)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Bool fields must arrive as TType.Bool; if a sender encodes them as integers they are
            // skipped, leaving HasOperation false and unflagged.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HasOperation = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              UseN = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BodyExpense = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxRaceCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CareerUnlockNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // Each occurrence of field 11 starts a new set, replacing any earlier one.
                AwardTypeSet = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardType>();
                // ReadSetBegin supplies an element type and a count; only the count drives the
                // loop, and every element is read as I32 and converted to AwardType without a
                // range check.
                Thrift.Protocol.TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  Lantevan.JallaBex.Protocol.Common.AwardType _elem3;
                  _elem3 = (Lantevan.JallaBex.Protocol.Common.AwardType)iprot.ReadI32();
                  AwardTypeSet.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                RankAward = new System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.Award>();
                // Only the count from the map header is used; keys are read as I32 and values as
                // Award structs, whatever types the header declares.
                Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  int _key6;
                  Lantevan.JallaBex.Protocol.Common.Award _val7;
                  // Each entry is an I32 key followed by a full Award struct read recursively, and
                  // the key must be read first to keep the stream in order.
                  _key6 = iprot.ReadI32();
                  _val7 = new Lantevan.JallaBex.Protocol.Common.Award();
                  _val7.Read(iprot);
                  // Indexer assignment lets a repeated key overwrite without error: keys 1, 1, 2
                  // yield two entries, with the second Award kept for key 1.
                  RankAward[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The list keeps wire order and duplicates, so the values [3, 3, 7] become three
                // elements in that order.
                CarLimit = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  int _elem10;
                  _elem10 = iprot.ReadI32();
                  CarLimit.Add(_elem10);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This runs for every field, skipped ones included, to balance ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ascending ID order, each framed by WriteFieldBegin and WriteFieldEnd.
    /// The stop marker then ends the struct, so the reader knows where it stops.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RacingInfoHeader");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field; its Name, Type and ID are overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields test only the flag, because they cannot be null.
      if (__isset.racingInfoID) {
        field.Name = "racingInfoID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RacingInfoID);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceLen) {
        field.Name = "raceLen";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Enums go out as their underlying integer: RaceLen.HalfMile is written as 1 and ForthMile
        // as 0.
        oprot.WriteI32((int)RaceLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasOperation) {
        field.Name = "hasOperation";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasOperation);
        oprot.WriteFieldEnd();
      }
      if (__isset.useN) {
        field.Name = "useN";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseN);
        oprot.WriteFieldEnd();
      }
      if (__isset.bodyExpense) {
        field.Name = "bodyExpense";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BodyExpense);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxRaceCnt) {
        field.Name = "maxRaceCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxRaceCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.careerUnlockNum) {
        field.Name = "careerUnlockNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CareerUnlockNum);
        oprot.WriteFieldEnd();
      }
      if (AwardTypeSet != null && __isset.awardTypeSet) {
        field.Name = "awardTypeSet";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          // The element count is taken from AwardTypeSet.Count before iterating, so the set must
          // not change while Write runs.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, AwardTypeSet.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.AwardType _iter11 in AwardTypeSet)
          {
            oprot.WriteI32((int)_iter11);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RankAward != null && __isset.rankAward) {
        field.Name = "rankAward";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys, Struct values and the current count. Each entry then
          // writes its key and calls Write on its Award, so no value may be null.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, RankAward.Count));
          foreach (int _iter12 in RankAward.Keys)
          {
            oprot.WriteI32(_iter12);
            RankAward[_iter12].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarLimit != null && __isset.carLimit) {
        field.Name = "carLimit";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          // List elements are written in index order, which matches the order in which Read adds
          // them.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, CarLimit.Count));
          foreach (int _iter13 in CarLimit)
          {
            oprot.WriteI32(_iter13);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Scalars print directly and a null Title prints as nothing. The collection fields print
    /// through their own ToString; for Dictionary and List that gives the type name rather than the
    /// elements.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RacingInfoHeader(");
      __sb.Append("RacingInfoID: ");
      __sb.Append(RacingInfoID);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",Title: ");
      __sb.Append(Title);
      __sb.Append(",RaceLen: ");
      __sb.Append(RaceLen);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",HasOperation: ");
      __sb.Append(HasOperation);
      __sb.Append(",UseN: ");
      __sb.Append(UseN);
      __sb.Append(",BodyExpense: ");
      __sb.Append(BodyExpense);
      __sb.Append(",MaxRaceCnt: ");
      __sb.Append(MaxRaceCnt);
      __sb.Append(",CareerUnlockNum: ");
      __sb.Append(CareerUnlockNum);
      __sb.Append(",AwardTypeSet: ");
      __sb.Append(AwardTypeSet);
      __sb.Append(",RankAward: ");
      __sb.Append(RankAward);
      __sb.Append(",CarLimit: ");
      __sb.Append(CarLimit);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
