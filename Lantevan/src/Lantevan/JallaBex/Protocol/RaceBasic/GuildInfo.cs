/*
 * Describes a guild as a Thrift struct of thirteen fields, IDs 1 to 13: integer IDs and counters,
 * three strings, a permission bool, a 16-bit logo ID and a nested ReputationLevel. Each setter
 * marks its field in __isset. Write emits a field only when that flag is set, and for strings and
 * the nested struct only when the value is also non-null. Read decodes fields by ID and assigns
 * them through the same setters, so anything it decodes is marked present and written again.
 * ToString prints every field regardless of presence.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class GuildInfo : Thrift.Protocol.TBase
  {

    private int _guildID;

    private int _guildOwnerID;

    private string _guildName;

    private int _point;

    private int _capacity;

    private int _size;

    private int _rank;

    private int _rankChange;

    private bool _needPermit;

    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _baseRepuLevel;

    private string _proclaim;

    private short _logoId;

    private string _guildOwnerName;

    /// <summary>
    /// One flag per field, all false after construction because the struct starts at its default.
    /// As a public field, a caller can set an entry such as guildName to false to leave an assigned
    /// value out of the next Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset
    {
      public bool guildID;
      public bool guildOwnerID;
      public bool guildName;
      public bool point;
      public bool capacity;
      public bool size;
      public bool rank;
      public bool rankChange;
      public bool needPermit;
      public bool baseRepuLevel;
      public bool proclaim;
      public bool logoId;
      public bool guildOwnerName;
    }

    public GuildInfo() {
    }

    public int GuildID
    {
      get
      {
        return _guildID;
      }
      // Raising the flag here is what lets Write send an ID of 0. Assigning _guildID directly
      // inside the class would change the value without it being written.
      set
      {
        __isset.guildID = true;
        this._guildID = value;
      }
    }

    public int GuildOwnerID
    {
      get
      {
        return _guildOwnerID;
      }
      set
      {
        __isset.guildOwnerID = true;
        this._guildOwnerID = value;
      }
    }

    public string GuildName
    {
      get
      {
        return _guildName;
      }
      // Assigning null still raises the flag, but Write also tests for null, so a null name is
      // left out.
      set
      {
        __isset.guildName = true;
        this._guildName = value;
      }
    }

    public int Point
    {
      get
      {
        return _point;
      }
      set
      {
        __isset.point = true;
        this._point = value;
      }
    }

    public int Capacity
    {
      get
      {
        return _capacity;
      }
      set
      {
        __isset.capacity = true;
        this._capacity = value;
      }
    }

    public int Size
    {
      get
      {
        return _size;
      }
      set
      {
        __isset.size = true;
        this._size = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public int RankChange
    {
      get
      {
        return _rankChange;
      }
      set
      {
        __isset.rankChange = true;
        this._rankChange = value;
      }
    }

    public bool NeedPermit
    {
      get
      {
        return _needPermit;
      }
      set
      {
        __isset.needPermit = true;
        this._needPermit = value;
      }
    }

    /// <summary>
    /// Stores the reference it is given. Changes made to that object after assignment therefore
    /// show up in the next Write.
    /// </summary>
    public Lantevan.JallaBex.Protocol.Common.ReputationLevel BaseRepuLevel
    {
      get
      {
        return _baseRepuLevel;
      }
      set
      {
        __isset.baseRepuLevel = true;
        this._baseRepuLevel = value;
      }
    }

    public string Proclaim
    {
      get
      {
        return _proclaim;
      }
      set
      {
        __isset.proclaim = true;
        this._proclaim = value;
      }
    }

    /// <summary>
    /// Declared short because it travels as a Thrift I16, unlike the 32-bit integer fields.
    /// </summary>
    public short LogoId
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

    public string GuildOwnerName
    {
      get
      {
        return _guildOwnerName;
      }
      set
      {
        __isset.guildOwnerName = true;
        this._guildOwnerName = value;
      }
    }

    /// <summary>
    /// Consumes fields in whatever order the sender wrote them and dispatches on the numeric ID. A
    /// field is accepted only when its wire type matches the expected one. Otherwise, and for
    /// unknown IDs, TProtocolUtil.Skip consumes its bytes so the next header is read from the right
    /// place. Nothing is cleared first, so fields absent from the input keep their prior values and
    /// flags.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop ends the loop before ReadFieldEnd is called, matching the WriteFieldStop that Write
        // emits last.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GuildID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GuildOwnerID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Point = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Capacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Size = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RankChange = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NeedPermit = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            // A fresh ReputationLevel is attached before its Read runs. If decoding the nested
            // struct fails, BaseRepuLevel is left holding a partly filled object.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              BaseRepuLevel = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              BaseRepuLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              Proclaim = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            // Field 12 must arrive as I16. A 32-bit value under ID 12 is skipped rather than
            // narrowed.
            if (field.Type == Thrift.Protocol.TType.I16) {
              LogoId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.String) {
              GuildOwnerName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so input carrying extra fields still decodes the known ones.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the flagged fields in ascending ID order inside struct begin and end, then writes the
    /// Stop marker that Read loops until. One TField instance is reused, so each block must set
    /// name, type and ID before WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GuildInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value fields (ints, bool, short) depend only on their flag, so a set 0 or false is still
      // written.
      if (__isset.guildID) {
        field.Name = "guildID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildID);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildOwnerID) {
        field.Name = "guildOwnerID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildOwnerID);
        oprot.WriteFieldEnd();
      }
      // Reference fields also need a non-null value. A flagged null is dropped here and never
      // reaches WriteString.
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      if (__isset.point) {
        field.Name = "point";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Point);
        oprot.WriteFieldEnd();
      }
      if (__isset.capacity) {
        field.Name = "capacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Capacity);
        oprot.WriteFieldEnd();
      }
      if (__isset.size) {
        field.Name = "size";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Size);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankChange) {
        field.Name = "rankChange";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RankChange);
        oprot.WriteFieldEnd();
      }
      if (__isset.needPermit) {
        field.Name = "needPermit";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NeedPermit);
        oprot.WriteFieldEnd();
      }
      if (BaseRepuLevel != null && __isset.baseRepuLevel) {
        field.Name = "baseRepuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        // The nested struct's encoding is delegated to ReputationLevel.Write, between this field's
        // begin and end.
        BaseRepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Proclaim != null && __isset.proclaim) {
        field.Name = "proclaim";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Proclaim);
        oprot.WriteFieldEnd();
      }
      if (__isset.logoId) {
        field.Name = "logoId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(LogoId);
        oprot.WriteFieldEnd();
      }
      if (GuildOwnerName != null && __isset.guildOwnerName) {
        field.Name = "guildOwnerName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildOwnerName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists all thirteen fields in ID order regardless of __isset. Unset numbers show 0, and a
    /// null string adds no text. Only BaseRepuLevel is null-checked, because it is the one member
    /// whose ToString is called.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GuildInfo(");
      __sb.Append("GuildID: ");
      __sb.Append(GuildID);
      __sb.Append(",GuildOwnerID: ");
      __sb.Append(GuildOwnerID);
      __sb.Append(",GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",Point: ");
      __sb.Append(Point);
      __sb.Append(",Capacity: ");
      __sb.Append(Capacity);
      __sb.Append(",Size: ");
      __sb.Append(Size);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",RankChange: ");
      __sb.Append(RankChange);
      __sb.Append(",NeedPermit: ");
      __sb.Append(NeedPermit);
      __sb.Append(",BaseRepuLevel: ");
      __sb.Append(BaseRepuLevel== null ? "<null>" : BaseRepuLevel.ToString());
      __sb.Append(",Proclaim: ");
      __sb.Append(Proclaim);
      __sb.Append(",LogoId: ");
      __sb.Append(LogoId);
      __sb.Append(",GuildOwnerName: ");
      __sb.Append(GuildOwnerName);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
