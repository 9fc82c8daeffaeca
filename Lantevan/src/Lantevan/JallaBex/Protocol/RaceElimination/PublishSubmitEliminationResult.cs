/*
 * Moves a submitted elimination result through a Thrift protocol, using field IDs 1 to 5 in this
 * order: race identifier, round number, one-byte position, replay identifier and a whole-time
 * integer. Setters raise per-field __isset flags. Write consults those flags so only assigned
 * fields go out, and it also drops the two strings when they are null. Read sets values through
 * the same setters, so the flags on a decoded object mirror what was on the wire. ToString lists
 * all five values whether or not they were set.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class PublishSubmitEliminationResult : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    /// <summary>
    /// Signed 32-bit on the wire. An unset round reads back as 0, which only __isset.round can tell
    /// apart from a real 0.
    /// </summary>
    private int _round;
    /// <summary>
    /// Only 0 to 255 fit. Larger ints must be cast to byte before assignment, and unchecked
    /// (byte)300 yields 44.
    /// </summary>
    private byte _pos;
    private string _replayId;
    /// <summary>
    /// Signed 32-bit. Like Round, it is written whenever flagged, even at 0.
    /// </summary>
    private int _wholeTime;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool round;
      public bool pos;
      public bool replayId;
      public bool wholeTime;
    }

    public PublishSubmitEliminationResult() {
    }

    public string RacingUUID
    {
      get
      {
        return _racingUUID;
      }
      set
      {
        __isset.racingUUID = true;
        this._racingUUID = value;
      }
    }

    public int Round
    {
      get
      {
        return _round;
      }
      set
      {
        __isset.round = true;
        this._round = value;
      }
    }

    public byte Pos
    {
      get
      {
        return _pos;
      }
      set
      {
        __isset.pos = true;
        this._pos = value;
      }
    }

    public string ReplayId
    {
      get
      {
        return _replayId;
      }
      set
      {
        __isset.replayId = true;
        this._replayId = value;
      }
    }

    public int WholeTime
    {
      get
      {
        return _wholeTime;
      }
      set
      {
        __isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    /// <summary>
    /// Fields may arrive in any order since each is dispatched by ID. A known ID with the wrong
    /// wire type is skipped; for example, field 2 sent as a string leaves Round and its flag
    /// untouched.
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
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Round = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Pos = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              ReplayId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishSubmitEliminationResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      // Value fields are guarded by the flag alone because they cannot be null.
      if (__isset.round) {
        field.Name = "round";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Round);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Pos);
        oprot.WriteFieldEnd();
      }
      // Setting ReplayId to null leaves its flag true, but the field is still omitted here, so the
      // receiver sees it as absent.
      if (ReplayId != null && __isset.replayId) {
        field.Name = "replayId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReplayId);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishSubmitEliminationResult(");
      __sb.Append("RacingUUID: ");
      // StringBuilder.Append with a null string adds nothing, so an unset identifier shows as an
      // empty slot after its label.
      __sb.Append(RacingUUID);
      __sb.Append(",Round: ");
      __sb.Append(Round);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",ReplayId: ");
      __sb.Append(ReplayId);
      __sb.Append(",WholeTime: ");
      __sb.Append(WholeTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
