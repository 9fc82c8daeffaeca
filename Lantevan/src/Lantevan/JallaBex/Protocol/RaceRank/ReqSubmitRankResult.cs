/*
 * Holds a result submission made of two strings, a nested replay struct, four opponent integers
 * and a nested reputation struct, and converts it to and from a Thrift stream through Read and
 * Write. Setters record presence in __isset. Write emits the string and struct fields only when
 * they are flagged and non-null, but emits the integer fields whenever they are flagged, so an
 * explicitly set 0 goes on the wire while an untouched 0 does not. Read walks the incoming fields
 * until the Stop marker, dispatches on field ID and hands the two nested structs to their own
 * Read. ToString prints every member whatever its flag.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class ReqSubmitRankResult : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    private string _userName;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _replay;
    /// <summary>
    /// The four opponent integers default to 0, and 0 is also a value that can be sent, so only
    /// __isset tells a sent 0 from one that was never set.
    /// </summary>
    private int _oppUserId;
    private int _oppCarScore;
    private int _oppWholeTime;
    private int _oppCarId;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _oppRepuLevel;

    /// <summary>
    /// A struct field rather than a property, so the assignments in the setters change this
    /// object's flags in place.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool userName;
      public bool replay;
      public bool oppUserId;
      public bool oppCarScore;
      public bool oppWholeTime;
      public bool oppCarId;
      public bool oppRepuLevel;
    }

    public ReqSubmitRankResult() {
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

    public string UserName
    {
      get
      {
        return _userName;
      }
      set
      {
        __isset.userName = true;
        this._userName = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData Replay
    {
      get
      {
        return _replay;
      }
      set
      {
        __isset.replay = true;
        this._replay = value;
      }
    }

    public int OppUserId
    {
      get
      {
        return _oppUserId;
      }
      set
      {
        __isset.oppUserId = true;
        this._oppUserId = value;
      }
    }

    public int OppCarScore
    {
      get
      {
        return _oppCarScore;
      }
      set
      {
        __isset.oppCarScore = true;
        this._oppCarScore = value;
      }
    }

    public int OppWholeTime
    {
      get
      {
        return _oppWholeTime;
      }
      set
      {
        __isset.oppWholeTime = true;
        this._oppWholeTime = value;
      }
    }

    public int OppCarId
    {
      get
      {
        return _oppCarId;
      }
      set
      {
        __isset.oppCarId = true;
        this._oppCarId = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel OppRepuLevel
    {
      get
      {
        return _oppRepuLevel;
      }
      set
      {
        __isset.oppRepuLevel = true;
        this._oppRepuLevel = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads one field at a time; after the last field, ReadFieldBegin returns a Stop-typed
      // field, which ends the loop before ReadStructEnd.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // A field whose ID matches but whose wire type does not is skipped, not rejected; for
          // example, field 1 sent as I32 leaves RacingUUID and its flag untouched.
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              UserName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new CarReplayData is allocated before its Read, so an earlier Replay object is
              // replaced rather than refilled, and the nested Read consumes that struct up to its
              // own Stop marker.
              Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              Replay.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppUserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppCarScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppWholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppCarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // ReputationLevel is decoded as a nested struct, in the same way as Replay.
              OppRepuLevel = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              OppRepuLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by their wire type, so a sender with extra fields can
          // still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqSubmitRankResult");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block overwrites Name, Type and ID before
      // WriteFieldBegin, so no value carries over from one field into the next.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (UserName != null && __isset.userName) {
        field.Name = "userName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserName);
        oprot.WriteFieldEnd();
      }
      // Replay.Write nests the replay struct's own fields inside field 3, between WriteFieldBegin
      // and WriteFieldEnd.
      if (Replay != null && __isset.replay) {
        field.Name = "replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // There is no null test here because an int always has a value, so the flag alone decides;
      // an OppUserId of 0 set by a caller is written as 0.
      if (__isset.oppUserId) {
        field.Name = "oppUserId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppUserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppCarScore) {
        field.Name = "oppCarScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppCarScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppWholeTime) {
        field.Name = "oppWholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppWholeTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppCarId) {
        field.Name = "oppCarId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppCarId);
        oprot.WriteFieldEnd();
      }
      if (OppRepuLevel != null && __isset.oppRepuLevel) {
        field.Name = "oppRepuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        OppRepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the reader's loop on the other side, and it is written even if no
      // field was.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqSubmitRankResult(");
      __sb.Append("RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",UserName: ");
      __sb.Append(UserName);
      __sb.Append(",Replay: ");
      // Nested structs are checked for null and shown as <null>; the strings are appended
      // directly, and a null string appends nothing.
      __sb.Append(Replay== null ? "<null>" : Replay.ToString());
      __sb.Append(",OppUserId: ");
      __sb.Append(OppUserId);
      __sb.Append(",OppCarScore: ");
      __sb.Append(OppCarScore);
      __sb.Append(",OppWholeTime: ");
      __sb.Append(OppWholeTime);
      __sb.Append(",OppCarId: ");
      __sb.Append(OppCarId);
      __sb.Append(",OppRepuLevel: ");
      __sb.Append(OppRepuLevel== null ? "<null>" : OppRepuLevel.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
