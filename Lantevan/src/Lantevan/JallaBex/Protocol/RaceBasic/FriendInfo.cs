/*
 * Describes one friend record of nineteen fields and converts it to and from Thrift: twelve 32-bit
 * integers, four strings, one byte and two nested structs of types ReputationLevel and
 * Achievement. Every property setter raises the matching __isset flag. Read dispatches on field
 * IDs 1 through 19, checks each wire type and assigns through the setters; nested structs are
 * created fresh and filled by their own Read. Write visits the fields in ID order, emitting
 * scalars when they are flagged and strings or structs only when they are flagged and non-null,
 * then closes with a stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class FriendInfo : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields are assigned only through the property setters. Numeric ones stay 0 and
    /// reference ones stay null until they are set or read.
    /// </summary>
    private int _userId;
    private string _name;
    /// <summary>
    /// Carried on the wire as a Thrift Byte in field 3, unlike the other numeric fields, which use
    /// I32.
    /// </summary>
    private byte _avatarId;
    private string _avatarUrl;
    private int _vipLevel;
    private int _level;
    /// <summary>
    /// Nested struct for field 7. Read assigns a new instance here rather than filling an existing
    /// one.
    /// </summary>
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _repuLevel;
    /// <summary>
    /// A plain integer in field 8, kept separate from the RepuLevel struct in field 7; each has its
    /// own flag.
    /// </summary>
    private int _reputation;
    private int _glory;
    private string _country;
    private int _lastLogonSpanSecond;
    private int _friendNum;
    private int _maxFriendNum;
    private int _carNum;
    /// <summary>
    /// GuildName is a string and GuildLogoId an int, so only GuildName is subject to the null check
    /// in Write.
    /// </summary>
    private string _guildName;
    private int _guildLogoId;
    /// <summary>
    /// Field 17. The type's own Read and Write handle its contents; this class only frames it.
    /// </summary>
    private Achievement _achievement;
    private int _point;
    private int _rank;

    /// <summary>
    /// One presence flag per field, in the same order as field IDs 1 to 19. Write consults these
    /// flags rather than the values, so a field explicitly set to 0 is still sent.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool avatarId;
      public bool avatarUrl;
      public bool vipLevel;
      public bool level;
      public bool repuLevel;
      public bool reputation;
      public bool glory;
      public bool country;
      public bool lastLogonSpanSecond;
      public bool friendNum;
      public bool maxFriendNum;
      public bool carNum;
      public bool guildName;
      public bool guildLogoId;
      public bool achievement;
      public bool point;
      public bool rank;
    }

    /// <summary>
    /// Leaves every flag false, so a new FriendInfo writes only the stop marker until properties
    /// are assigned.
    /// </summary>
    public FriendInfo() {
    }

    /// <summary>
    /// Every setter follows the same rule: assigning any value, including 0 or null, sets the
    /// matching flag, and nothing in this class clears a flag again.
    /// </summary>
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

    public int VipLevel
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

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel RepuLevel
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

    public int Reputation
    {
      get
      {
        return _reputation;
      }
      set
      {
        __isset.reputation = true;
        this._reputation = value;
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

    public string Country
    {
      get
      {
        return _country;
      }
      set
      {
        __isset.country = true;
        this._country = value;
      }
    }

    public int LastLogonSpanSecond
    {
      get
      {
        return _lastLogonSpanSecond;
      }
      set
      {
        __isset.lastLogonSpanSecond = true;
        this._lastLogonSpanSecond = value;
      }
    }

    public int FriendNum
    {
      get
      {
        return _friendNum;
      }
      set
      {
        __isset.friendNum = true;
        this._friendNum = value;
      }
    }

    public int MaxFriendNum
    {
      get
      {
        return _maxFriendNum;
      }
      set
      {
        __isset.maxFriendNum = true;
        this._maxFriendNum = value;
      }
    }

    public int CarNum
    {
      get
      {
        return _carNum;
      }
      set
      {
        __isset.carNum = true;
        this._carNum = value;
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

    public int GuildLogoId
    {
      get
      {
        return _guildLogoId;
      }
      set
      {
        __isset.guildLogoId = true;
        this._guildLogoId = value;
      }
    }

    public Achievement Achievement
    {
      get
      {
        return _achievement;
      }
      set
      {
        __isset.achievement = true;
        this._achievement = value;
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // ReadStructBegin and the matching ReadStructEnd must bracket the field loop so the
      // protocol's struct nesting stays balanced.
      iprot.ReadStructBegin();
      // Reads field headers until a Stop type. Fields absent from the stream leave their
      // properties and flags untouched, so reusing an instance can mix old and new values.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Each known ID is accepted only with its expected wire type (I32, String, Byte or
        // Struct). A mismatch or an unknown ID goes to TProtocolUtil.Skip, which consumes that
        // value so the next header lines up.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Assigning through UserId rather than _userId is what raises the flag, so a value
              // read here is sent again by Write.
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // An empty string read here is stored and flagged like any other value, and Write will
            // send it because it is non-null.
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // AvatarId must arrive as TType.Byte; an I32 in field 3 is skipped rather than
            // narrowed.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // A new ReputationLevel is assigned first, which raises the flag, and is then filled
            // from the stream by its own Read.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              RepuLevel = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              RepuLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Reputation = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Glory = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              Country = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LastLogonSpanSecond = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FriendNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxFriendNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GuildLogoId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Same pattern as field 7: the Achievement is created and flagged, then read in
              // place.
              Achievement = new Achievement();
              Achievement.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Point = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs above 19, or otherwise unknown, are skipped, so a stream carrying extra fields can
          // still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field, whether it was handled or skipped, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendInfo");
      // WriteStructBegin is paired with WriteStructEnd after the stop marker, and all fields must
      // be written between them.
      oprot.WriteStructBegin(struc);
      // One TField instance is reused, with Name, Type and ID overwritten before each
      // WriteFieldBegin, so every block must set all three.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Integer and byte fields depend on their flag alone.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // String and struct fields also need a non-null value. Name = null flags field 2 yet writes
      // nothing, and a fresh reader then sees Name unflagged and null.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // AvatarId goes out with WriteByte under TType.Byte, matching the type Read insists on for
      // field 3.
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
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own contents between this field's begin and end calls.
      if (RepuLevel != null && __isset.repuLevel) {
        field.Name = "repuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        RepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.reputation) {
        field.Name = "reputation";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Reputation);
        oprot.WriteFieldEnd();
      }
      if (__isset.glory) {
        field.Name = "glory";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Glory);
        oprot.WriteFieldEnd();
      }
      // Country is field 10; like the other strings, it is dropped when null even though its flag
      // is set.
      if (Country != null && __isset.country) {
        field.Name = "country";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Country);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastLogonSpanSecond) {
        field.Name = "lastLogonSpanSecond";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastLogonSpanSecond);
        oprot.WriteFieldEnd();
      }
      if (__isset.friendNum) {
        field.Name = "friendNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FriendNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxFriendNum) {
        field.Name = "maxFriendNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxFriendNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.carNum) {
        field.Name = "carNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarNum);
        oprot.WriteFieldEnd();
      }
      // GuildName in field 15 is dropped when null, while GuildLogoId in field 16 is sent whenever
      // it is flagged.
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildLogoId) {
        field.Name = "guildLogoId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildLogoId);
        oprot.WriteFieldEnd();
      }
      // Achievement follows the same rule as RepuLevel: it is written only when flagged and
      // non-null.
      if (Achievement != null && __isset.achievement) {
        field.Name = "achievement";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Achievement.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.point) {
        field.Name = "point";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Point);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written in every case, so an empty FriendInfo serializes as a struct
      // holding only a stop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Lists every field in ID order regardless of flags, so unset integers show 0 and null
      // strings show nothing after their label.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendInfo(");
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
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",RepuLevel: ");
      // Nested structs are guarded explicitly and print <null> when absent, unlike the strings.
      __sb.Append(RepuLevel== null ? "<null>" : RepuLevel.ToString());
      __sb.Append(",Reputation: ");
      __sb.Append(Reputation);
      __sb.Append(",Glory: ");
      __sb.Append(Glory);
      __sb.Append(",Country: ");
      __sb.Append(Country);
      __sb.Append(",LastLogonSpanSecond: ");
      __sb.Append(LastLogonSpanSecond);
      __sb.Append(",FriendNum: ");
      __sb.Append(FriendNum);
      __sb.Append(",MaxFriendNum: ");
      __sb.Append(MaxFriendNum);
      __sb.Append(",CarNum: ");
      __sb.Append(CarNum);
      __sb.Append(",GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",GuildLogoId: ");
      __sb.Append(GuildLogoId);
      __sb.Append(",Achievement: ");
      __sb.Append(Achievement== null ? "<null>" : Achievement.ToString());
      __sb.Append(",Point: ");
      __sb.Append(Point);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
