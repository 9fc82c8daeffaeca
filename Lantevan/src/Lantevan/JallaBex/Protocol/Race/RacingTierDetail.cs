/*
 * Carries one race tier's record of seven fields, from a byte index to a seconds count, each of
 * which may be absent, and moves it through a Thrift protocol. Every property setter also raises
 * the matching flag in __isset, and Write sends only flagged fields, so the flags, not the values,
 * decide what goes on the wire. Read walks incoming fields until the stop marker and fills
 * properties through those same setters, so decoded fields come out flagged for a later Write.
 * ToString prints all seven values whether they are flagged or not.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class RacingTierDetail : Thrift.Protocol.TBase
  {
    private byte _tierIndex;
    private int _tierID;
    private int _subLeagueID;
    private string _tierUUID;
    private string _tierCode;
    private RaceStatus _status;
    private int _secondsToStart;

    /// <summary>
    /// Presence flags, one per field, all false on a new instance, so Write on a fresh object emits
    /// only the struct framing and the stop marker. The flags are public, so clearing one drops
    /// that field from Write without changing its stored value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tierIndex;
      public bool tierID;
      public bool subLeagueID;
      public bool tierUUID;
      public bool tierCode;
      public bool status;
      public bool secondsToStart;
    }

    public RacingTierDetail() {
    }

    public byte tierIndex
    {
      get
      {
        return _tierIndex;
      }
      set
      {
        // Any assignment raises the flag, zero included; only this flag tells a field explicitly
        // set to 0 apart from one never set.
        __isset.tierIndex = true;
        this._tierIndex = value;
      }
    }

    public int tierID
    {
      get
      {
        return _tierID;
      }
      set
      {
        __isset.tierID = true;
        this._tierID = value;
      }
    }

    public int subLeagueID
    {
      get
      {
        return _subLeagueID;
      }
      set
      {
        __isset.subLeagueID = true;
        this._subLeagueID = value;
      }
    }

    public string tierUUID
    {
      get
      {
        return _tierUUID;
      }
      set
      {
        // Assigning null still raises the flag, but Write also requires a non-null value, so a
        // flagged null UUID is left out of the output.
        __isset.tierUUID = true;
        this._tierUUID = value;
      }
    }

    public string tierCode
    {
      get
      {
        return _tierCode;
      }
      set
      {
        __isset.tierCode = true;
        this._tierCode = value;
      }
    }

    public RaceStatus status
    {
      get
      {
        return _status;
      }
      set
      {
        __isset.status = true;
        this._status = value;
      }
    }

    public int secondsToStart
    {
      get
      {
        return _secondsToStart;
      }
      set
      {
        __isset.secondsToStart = true;
        this._secondsToStart = value;
      }
    }

    /// <summary>
    /// Fills this instance in place and resets nothing first, so fields absent from the input keep
    /// their earlier values and flags. Example: input with field 2 as I32 7 and field 1 as I32 sets
    /// tierID to 7 and flags it. Field 1 is skipped because its type is wrong, so tierIndex and its
    /// flag stay as they were.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker ends the struct. Every other field is dispatched by its numeric ID, and
        // a repeated ID simply overwrites the value read before it.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The wire type must match exactly. A mismatch is consumed with Skip so the stream
            // stays aligned for the next field, and the property is left unset.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              tierIndex = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              tierID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              subLeagueID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              tierUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              tierCode = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Any 32-bit value is cast to RaceStatus, including numbers that match no named
              // member, because the cast does no range check.
              status = (RaceStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              secondsToStart = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so input carrying fields this class does not define can still
          // be read past instead of failing.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order, then the stop marker that Read needs to end its
    /// loop. A single TField is reused, and each block sets Name, Type and ID before
    /// WriteFieldBegin, so any new block must set all three.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RacingTierDetail");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.tierIndex) {
        field.Name = "tierIndex";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(tierIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.tierID) {
        field.Name = "tierID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(tierID);
        oprot.WriteFieldEnd();
      }
      if (__isset.subLeagueID) {
        field.Name = "subLeagueID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(subLeagueID);
        oprot.WriteFieldEnd();
      }
      // Strings need both the flag and a non-null value; a flagged null is left out instead of
      // being written.
      if (tierUUID != null && __isset.tierUUID) {
        field.Name = "tierUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(tierUUID);
        oprot.WriteFieldEnd();
      }
      if (tierCode != null && __isset.tierCode) {
        field.Name = "tierCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(tierCode);
        oprot.WriteFieldEnd();
      }
      if (__isset.status) {
        field.Name = "status";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // Sent as its underlying integer, the reverse of the cast in Read.
        oprot.WriteI32((int)status);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondsToStart) {
        field.Name = "secondsToStart";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(secondsToStart);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field regardless of __isset, so unset numbers show as 0 and a null string
    /// appends nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RacingTierDetail(");
      __sb.Append("tierIndex: ");
      __sb.Append(tierIndex);
      __sb.Append(",tierID: ");
      __sb.Append(tierID);
      __sb.Append(",subLeagueID: ");
      __sb.Append(subLeagueID);
      __sb.Append(",tierUUID: ");
      __sb.Append(tierUUID);
      __sb.Append(",tierCode: ");
      __sb.Append(tierCode);
      __sb.Append(",status: ");
      __sb.Append(status);
      __sb.Append(",secondsToStart: ");
      __sb.Append(secondsToStart);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
