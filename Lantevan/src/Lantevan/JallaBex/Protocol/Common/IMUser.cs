/*
 * Holds one user's profile, as nested in IMMessage field 7, and moves it to and from a Thrift
 * protocol stream using field IDs 1 to 17. As in IMMessage, each setter raises a flag in __isset.
 * Write emits only flagged fields, and string fields and RepuLevel also need a non-null value.
 * Read keeps the fields whose ID and wire type match and skips the rest. Two pairs of properties
 * differ only by letter case and map to separate fields: AvatarId (3) and avatarId (12), and Level
 * (7, int) and level (14, short).
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class IMUser : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing values default to 0 or null until assigned. _avatarId2 and _level2 back the
    /// lower-case avatarId and level properties, not AvatarId and Level.
    /// </summary>
    private int _userId;
    private string _name;
    private byte _avatarId;
    private string _avatarUrl;
    private byte _vipLevel;
    /// <summary>
    /// Holds a ReputationLevel, which this class handles only through that type's own Read, Write
    /// and ToString.
    /// </summary>
    private ReputationLevel _repuLevel;
    private int _level;
    private byte _portraitId;
    private string _logo;
    private int _vipLv;
    private string _ID;
    private byte _avatarId2;
    private int _badge;
    private short _level2;
    private byte _rank;
    private int _toptenBadge;
    private string _nickname;

    /// <summary>
    /// Public presence flags, all false on construction; avatarId2 and level2 are the flags for the
    /// lower-case avatarId and level properties. Clearing a flag drops the field from Write while
    /// its value stays readable.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool avatarId;
      public bool avatarUrl;
      public bool vipLevel;
      public bool repuLevel;
      public bool level;
      public bool portraitId;
      public bool logo;
      public bool vipLv;
      public bool ID;
      public bool avatarId2;
      public bool badge;
      public bool level2;
      public bool rank;
      public bool toptenBadge;
      public bool nickname;
    }

    public IMUser() {
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    /// <summary>
    /// AvatarId is field 3, backed by _avatarId; the lower-case avatarId further down is a separate
    /// field 12, so callers must pick the right casing.
    /// </summary>
    public byte AvatarId
    {
      get
      {
        return _avatarId;
      }
      set
      {
        __isset.avatarId = true;
        this._avatarId = value;
      }
    }

    public string AvatarUrl
    {
      get
      {
        return _avatarUrl;
      }
      set
      {
        __isset.avatarUrl = true;
        this._avatarUrl = value;
      }
    }

    public byte VipLevel
    {
      get
      {
        return _vipLevel;
      }
      set
      {
        __isset.vipLevel = true;
        this._vipLevel = value;
      }
    }

    /// <summary>
    /// The setter stores whatever is given, including null; null still raises the flag, but Write
    /// then leaves field 6 out.
    /// </summary>
    public ReputationLevel RepuLevel
    {
      get
      {
        return _repuLevel;
      }
      set
      {
        __isset.repuLevel = true;
        this._repuLevel = value;
      }
    }

    /// <summary>
    /// Level is the int field 7; the lower-case level is a separate short field 14.
    /// </summary>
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

    public byte PortraitId
    {
      get
      {
        return _portraitId;
      }
      set
      {
        __isset.portraitId = true;
        this._portraitId = value;
      }
    }

    public string Logo
    {
      get
      {
        return _logo;
      }
      set
      {
        __isset.logo = true;
        this._logo = value;
      }
    }

    public int VipLv
    {
      get
      {
        return _vipLv;
      }
      set
      {
        __isset.vipLv = true;
        this._vipLv = value;
      }
    }

    /// <summary>
    /// ID is the string field 11 and is unrelated to the numeric field IDs used by Read and Write.
    /// </summary>
    public string ID
    {
      get
      {
        return _ID;
      }
      set
      {
        __isset.ID = true;
        this._ID = value;
      }
    }

    /// <summary>
    /// Distinct from AvatarId only by case: it reads and writes _avatarId2, sets the avatarId2
    /// flag, and travels as field 12.
    /// </summary>
    public byte avatarId
    {
      get
      {
        return _avatarId2;
      }
      set
      {
        __isset.avatarId2 = true;
        this._avatarId2 = value;
      }
    }

    public int badge
    {
      get
      {
        return _badge;
      }
      set
      {
        __isset.badge = true;
        this._badge = value;
      }
    }

    /// <summary>
    /// Distinct from Level by case and width: a 16-bit value in _level2, flagged by level2 and sent
    /// as I16 field 14, so values outside -32768 to 32767 cannot be held here.
    /// </summary>
    public short level
    {
      get
      {
        return _level2;
      }
      set
      {
        __isset.level2 = true;
        this._level2 = value;
      }
    }

    public byte rank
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

    public int toptenBadge
    {
      get
      {
        return _toptenBadge;
      }
      set
      {
        __isset.toptenBadge = true;
        this._toptenBadge = value;
      }
    }

    public string nickname
    {
      get
      {
        return _nickname;
      }
      set
      {
        __isset.nickname = true;
        this._nickname = value;
      }
    }

    /// <summary>
    /// Fills this instance from the struct at the protocol's position, reading fields until Stop
    /// and then calling ReadStructEnd. Fields are matched by ID and wire type together, so field 14
    /// sent as I32 instead of I16 is skipped and level keeps its old value. Fields absent from the
    /// input keep their previous values and flags, because nothing is reset first.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              AvatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              VipLevel = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh ReputationLevel replaces any earlier one and is filled by its own Read,
              // which consumes the nested struct so the loop continues with the next outer field.
              RepuLevel = new ReputationLevel();
              RepuLevel.Read(iprot);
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
            if (field.Type == Thrift.Protocol.TType.Byte) {
              PortraitId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              Logo = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipLv = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              ID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              // ID 12 lands in the lower-case avatarId, not in AvatarId, which is ID 3.
              avatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              badge = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I16) {
              // Only an I16 is accepted here, unlike the I32 expected for ID 7.
              level = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              rank = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              toptenBadge = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.String) {
              nickname = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 18 or higher, are skipped by their wire type, so extra fields do
          // not break parsing.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for matched and skipped fields alike, closing each ReadFieldBegin that was not
        // Stop.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order from 1 to 17, then Stop. The single TField is
    /// reused, so name, type and ID are all reassigned before each WriteFieldBegin. A new field
    /// must set all three, or it takes on the previous field's values.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IMUser");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // Reference fields need a value and a flag; a flagged null Name is left out, so the reader
      // sees field 2 as absent.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Value fields are gated only by their flag, so an explicitly set 0 is still sent.
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(AvatarId);
        oprot.WriteFieldEnd();
      }
      if (AvatarUrl != null && __isset.avatarUrl) {
        field.Name = "avatarUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(VipLevel);
        oprot.WriteFieldEnd();
      }
      // The nested ReputationLevel writes its own struct content between this field's begin and
      // end.
      if (RepuLevel != null && __isset.repuLevel) {
        field.Name = "repuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        RepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.portraitId) {
        field.Name = "portraitId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(PortraitId);
        oprot.WriteFieldEnd();
      }
      if (Logo != null && __isset.logo) {
        field.Name = "logo";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Logo);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLv) {
        field.Name = "vipLv";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLv);
        oprot.WriteFieldEnd();
      }
      if (ID != null && __isset.ID) {
        field.Name = "ID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ID);
        oprot.WriteFieldEnd();
      }
      // The field name repeats the one used for ID 3; this class's Read tells the two apart only
      // by ID, which is 12 here.
      if (__isset.avatarId2) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(avatarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.badge) {
        field.Name = "badge";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(badge);
        oprot.WriteFieldEnd();
      }
      // The name again repeats ID 7's; the I16 type and ID 14 are what distinguish it.
      if (__isset.level2) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.toptenBadge) {
        field.Name = "toptenBadge";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(toptenBadge);
        oprot.WriteFieldEnd();
      }
      if (nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(nickname);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the reader's field loop; IMMessage.Read relies on it to resume after
      // field 7.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field regardless of flags, with the lower-case avatarId and level after their
    /// capitalised namesakes; null strings append nothing and a null RepuLevel shows &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IMUser(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",AvatarId: ");
      __sb.Append(AvatarId);
      __sb.Append(",AvatarUrl: ");
      __sb.Append(AvatarUrl);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",RepuLevel: ");
      __sb.Append(RepuLevel== null ? "<null>" : RepuLevel.ToString());
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",PortraitId: ");
      __sb.Append(PortraitId);
      __sb.Append(",Logo: ");
      __sb.Append(Logo);
      __sb.Append(",VipLv: ");
      __sb.Append(VipLv);
      __sb.Append(",ID: ");
      __sb.Append(ID);
      __sb.Append(",avatarId: ");
      __sb.Append(avatarId);
      __sb.Append(",badge: ");
      __sb.Append(badge);
      __sb.Append(",level: ");
      __sb.Append(level);
      __sb.Append(",rank: ");
      __sb.Append(rank);
      __sb.Append(",toptenBadge: ");
      __sb.Append(toptenBadge);
      __sb.Append(",nickname: ");
      __sb.Append(nickname);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
