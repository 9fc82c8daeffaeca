/*
 * Carries eight 32-bit integer values under field IDs 1 through 8 and serializes them with a
 * Thrift protocol. Setters mark each value present in __isset. Write emits only the present
 * fields, in ID order, followed by a stop marker. Read decodes fields in whatever order they
 * arrive and stores them through the setters, so a flag is raised for each value received. Every
 * field is a value type, so no null checks are needed on write, and a value of 0 is still sent
 * once its flag is set.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class SubmitChallengeResult : Thrift.Protocol.TBase
  {
    private int _scoreChanged;
    private int _scoreGained;
    private int _expGained;
    private int _finalMileage;
    private int _finalSpeed;
    private int _avgSpeed;
    private int _timespan;
    private int _lapsCount;

    /// <summary>
    /// Public flag set. Clearing an entry, e.g. __isset.timespan = false, removes that field from
    /// the next Write without touching the stored number.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      /// <summary>
      /// One bool per property. As a struct field it defaults to all false on construction, so a
      /// fresh instance writes only the stop marker.
      /// </summary>
      public bool scoreChanged;
      public bool scoreGained;
      public bool expGained;
      public bool finalMileage;
      public bool finalSpeed;
      public bool avgSpeed;
      public bool timespan;
      public bool lapsCount;
    }

    public SubmitChallengeResult() {
    }

    public int scoreChanged
    {
      get
      {
        return _scoreChanged;
      }
      set
      {
        // Raised on every assignment, including 0, so setting scoreChanged = 0 still sends field 1
        // with value 0.
        __isset.scoreChanged = true;
        this._scoreChanged = value;
      }
    }

    public int scoreGained
    {
      get
      {
        return _scoreGained;
      }
      set
      {
        __isset.scoreGained = true;
        this._scoreGained = value;
      }
    }

    public int expGained
    {
      get
      {
        return _expGained;
      }
      set
      {
        __isset.expGained = true;
        this._expGained = value;
      }
    }

    public int finalMileage
    {
      get
      {
        return _finalMileage;
      }
      set
      {
        __isset.finalMileage = true;
        this._finalMileage = value;
      }
    }

    public int finalSpeed
    {
      get
      {
        return _finalSpeed;
      }
      set
      {
        __isset.finalSpeed = true;
        this._finalSpeed = value;
      }
    }

    public int avgSpeed
    {
      get
      {
        return _avgSpeed;
      }
      set
      {
        __isset.avgSpeed = true;
        this._avgSpeed = value;
      }
    }

    public int timespan
    {
      get
      {
        return _timespan;
      }
      set
      {
        __isset.timespan = true;
        this._timespan = value;
      }
    }

    public int lapsCount
    {
      get
      {
        return _lapsCount;
      }
      set
      {
        __isset.lapsCount = true;
        this._lapsCount = value;
      }
    }

    /// <summary>
    /// The loop ends only on a Stop field. A field with ID 1 to 8 but a type other than I32 is
    /// skipped rather than converted, as is any ID outside 1 to 8. In both cases the property keeps
    /// its prior value and flag.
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
        // The numeric ID alone selects the target property; field names from the stream are not
        // consulted here.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              scoreChanged = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              scoreGained = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              expGained = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              finalMileage = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              finalSpeed = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              avgSpeed = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              timespan = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              lapsCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs once per decoded or skipped field, after its value has been consumed.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Example: with scoreGained = 10 and lapsCount = 3 set, the output holds field 2 (I32 10),
    /// then field 8 (I32 3), then stop; the six other fields are absent.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SubmitChallengeResult");
      oprot.WriteStructBegin(struc);
      // A single TField instance is reused; each block reassigns Name, Type and ID before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.scoreChanged) {
        field.Name = "scoreChanged";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scoreChanged);
        oprot.WriteFieldEnd();
      }
      if (__isset.scoreGained) {
        field.Name = "scoreGained";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scoreGained);
        oprot.WriteFieldEnd();
      }
      if (__isset.expGained) {
        field.Name = "expGained";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(expGained);
        oprot.WriteFieldEnd();
      }
      if (__isset.finalMileage) {
        field.Name = "finalMileage";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(finalMileage);
        oprot.WriteFieldEnd();
      }
      if (__isset.finalSpeed) {
        field.Name = "finalSpeed";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(finalSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.avgSpeed) {
        field.Name = "avgSpeed";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(avgSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.timespan) {
        field.Name = "timespan";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(timespan);
        oprot.WriteFieldEnd();
      }
      if (__isset.lapsCount) {
        field.Name = "lapsCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(lapsCount);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, which is what terminates a reader's loop like the one in
      // Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reads each value through its getter regardless of __isset, so an unset field and one set to
    /// 0 print identically.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SubmitChallengeResult(");
      __sb.Append("scoreChanged: ");
      __sb.Append(scoreChanged);
      __sb.Append(",scoreGained: ");
      __sb.Append(scoreGained);
      __sb.Append(",expGained: ");
      __sb.Append(expGained);
      __sb.Append(",finalMileage: ");
      __sb.Append(finalMileage);
      __sb.Append(",finalSpeed: ");
      __sb.Append(finalSpeed);
      __sb.Append(",avgSpeed: ");
      __sb.Append(avgSpeed);
      __sb.Append(",timespan: ");
      __sb.Append(timespan);
      __sb.Append(",lapsCount: ");
      __sb.Append(lapsCount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
