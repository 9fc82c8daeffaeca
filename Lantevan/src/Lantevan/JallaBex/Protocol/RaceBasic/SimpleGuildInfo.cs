/*
 * Holds a guild summary exchanged over Thrift: a rank, a name, glory, a logo id, current and
 * maximum member counts, and a nested LeagueAward. Every property setter raises a matching flag in
 * __isset. Write emits a field only when its flag is raised, and the string and the nested struct
 * must also be non-null. Read assigns through those same setters, so a value received on the wire
 * is flagged and is written back on the next Write. Fields absent from the input keep whatever the
 * instance held before.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class SimpleGuildInfo : Thrift.Protocol.TBase
  {
    private int _rank;
    private string _guildName;
    private int _glory;
    private int _logoId;
    private int _currentMembers;
    private int _maxMembers;
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;

    /// <summary>
    /// These presence flags are all false on a new instance. Nothing in this class clears them once
    /// set, so assigning 0 or null still counts as set.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool rank;
      public bool guildName;
      public bool glory;
      public bool logoId;
      public bool currentMembers;
      public bool maxMembers;
      public bool award;
    }

    public SimpleGuildInfo() {
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        // The flag is raised alongside storing the value, and Write depends on it. So Rank = 0
        // still sends rank 0 rather than omitting the field.
        __isset.rank = true;
        this._rank = value;
      }
    }

    public string GuildName
    {
      get
      {
        return _guildName;
      }
      set
      {
        __isset.guildName = true;
        this._guildName = value;
      }
    }

    public int Glory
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

    public int LogoId
    {
      get
      {
        return _logoId;
      }
      set
      {
        __isset.logoId = true;
        this._logoId = value;
      }
    }

    public int CurrentMembers
    {
      get
      {
        return _currentMembers;
      }
      set
      {
        __isset.currentMembers = true;
        this._currentMembers = value;
      }
    }

    public int MaxMembers
    {
      get
      {
        return _maxMembers;
      }
      set
      {
        __isset.maxMembers = true;
        this._maxMembers = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LeagueAward Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    /// <summary>
    /// Reads field headers until the stop marker and dispatches on the numeric ID alone; the field
    /// names on the wire are not consulted. Nothing is reset first, so calling Read on a reused
    /// object merges the new fields over the old ones.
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
            // Each case accepts the value only when the wire type matches. For example, an ID 1
            // field sent as a String is skipped, and Rank and its flag stay as they were.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Glory = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LogoId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentMembers = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxMembers = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh LeagueAward is created for each occurrence of field 7 and fills itself
              // from the same protocol before this loop reads the next header. If the field
              // appears twice, the later one replaces the earlier.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 7 are skipped whole, so input that carries extra field IDs still
          // parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order 1 to 7. A single TField is reused, with its name, type and ID
    /// overwritten before each header.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SimpleGuildInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      // A name that is flagged but null is left out. So setting GuildName = null suppresses field
      // 2 even though its flag is true. Award below follows the same rule.
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      if (__isset.glory) {
        field.Name = "glory";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Glory);
        oprot.WriteFieldEnd();
      }
      if (__isset.logoId) {
        field.Name = "logoId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LogoId);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentMembers) {
        field.Name = "currentMembers";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentMembers);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxMembers) {
        field.Name = "maxMembers";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxMembers);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list; Read loops until it sees one.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whether or not it is set. Unset ints show 0, and a null name appends
    /// nothing after its label. Only Award is guarded against null.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SimpleGuildInfo(");
      __sb.Append("Rank: ");
      __sb.Append(Rank);
      __sb.Append(",GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",Glory: ");
      __sb.Append(Glory);
      __sb.Append(",LogoId: ");
      __sb.Append(LogoId);
      __sb.Append(",CurrentMembers: ");
      __sb.Append(CurrentMembers);
      __sb.Append(",MaxMembers: ");
      __sb.Append(MaxMembers);
      __sb.Append(",Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
