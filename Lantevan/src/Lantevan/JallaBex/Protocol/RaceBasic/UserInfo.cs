/*
 * Represents 24 optional values and serializes them as a Thrift struct with field IDs 1 to 24 in
 * declaration order: ids, strings, counters, bools, an int list, a set of enum values and two
 * nested structs. Every property setter records presence in __isset, which Write consults field by
 * field. Read assigns through the same setters, so a round trip keeps track of which fields were
 * present. Value-typed fields are written whenever flagged, reference-typed ones only when also
 * non-null. Read never clears earlier state, so a fresh instance is needed to get exactly the
 * fields of one message.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class UserInfo : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _name;
    /// <summary>
    /// Travels as a single Thrift Byte, field 3.
    /// </summary>
    private byte _avatarId;
    private string _avatarUrl;
    private int _VIPLevel;
    private int _gold;
    private int _dollar;
    private int _illegalCoin;
    private int _clubScore;
    private int _exp;
    private int _glory;
    /// <summary>
    /// Sent as a Thrift list of I32, so order and duplicates are kept.
    /// </summary>
    private System.Collections.Generic.List<int> _reputation;
    private int _vipExp;
    /// <summary>
    /// Nested struct, field 14, serialized by its own Read and Write.
    /// </summary>
    private VIPFavour _vipFavour;
    private int _vipRemainSeconds;
    private int _power;
    /// <summary>
    /// Nested struct, field 17, serialized by its own Read and Write.
    /// </summary>
    private Achievement _achievement;
    /// <summary>
    /// Sent as a Thrift set of I32; each enum value is cast to and from its int.
    /// </summary>
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardAction> _awardActions;
    private int _keepLoginDay;
    /// <summary>
    /// The three bools (fields 20, 21 and 23) use the Thrift Bool type on the wire.
    /// </summary>
    private bool _loginRewardCollected;
    private bool _paidUser;
    private int _customAvatarCount;
    private bool _adClosed;
    private string _country;

    /// <summary>
    /// One flag per field, named like the fields. Isset is a struct, so copying __isset into a
    /// local gives an independent copy, and changing that copy does not affect Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool avatarId;
      public bool avatarUrl;
      public bool VIPLevel;
      public bool gold;
      public bool dollar;
      public bool illegalCoin;
      public bool clubScore;
      public bool exp;
      public bool glory;
      public bool reputation;
      public bool vipExp;
      public bool vipFavour;
      public bool vipRemainSeconds;
      public bool power;
      public bool achievement;
      public bool awardActions;
      public bool keepLoginDay;
      public bool loginRewardCollected;
      public bool paidUser;
      public bool customAvatarCount;
      public bool adClosed;
      public bool country;
    }

    /// <summary>
    /// Sets nothing, so every flag is false, ints are 0, bools false and references null; Write on
    /// an untouched instance emits an empty struct.
    /// </summary>
    public UserInfo() {
    }

    /// <summary>
    /// Like every property below, the setter raises the flag even for a default value: UserId = 0
    /// is written, while a UserId never assigned is not.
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

    /// <summary>
    /// Setting Name to null raises the flag, yet Write still skips the field because it also
    /// requires a non-null string.
    /// </summary>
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

    /// <summary>
    /// Field 5; Write uses the capitalized wire name "VIPLevel", unlike the camel-case names of the
    /// other fields.
    /// </summary>
    public int VIPLevel
    {
      get
      {
        return _VIPLevel;
      }
      set
      {
        __isset.VIPLevel = true;
        this._VIPLevel = value;
      }
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int Dollar
    {
      get
      {
        return _dollar;
      }
      set
      {
        __isset.dollar = true;
        this._dollar = value;
      }
    }

    public int IllegalCoin
    {
      get
      {
        return _illegalCoin;
      }
      set
      {
        __isset.illegalCoin = true;
        this._illegalCoin = value;
      }
    }

    public int ClubScore
    {
      get
      {
        return _clubScore;
      }
      set
      {
        __isset.clubScore = true;
        this._clubScore = value;
      }
    }

    public int Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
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

    /// <summary>
    /// The getter returns the stored list itself, so adding to it changes what Write sends; adding
    /// does not touch the flag, so the list must have been assigned through this setter or by Read
    /// to be written.
    /// </summary>
    public System.Collections.Generic.List<int> Reputation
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

    public int VipExp
    {
      get
      {
        return _vipExp;
      }
      set
      {
        __isset.vipExp = true;
        this._vipExp = value;
      }
    }

    public VIPFavour VipFavour
    {
      get
      {
        return _vipFavour;
      }
      set
      {
        __isset.vipFavour = true;
        this._vipFavour = value;
      }
    }

    public int VipRemainSeconds
    {
      get
      {
        return _vipRemainSeconds;
      }
      set
      {
        __isset.vipRemainSeconds = true;
        this._vipRemainSeconds = value;
      }
    }

    public int Power
    {
      get
      {
        return _power;
      }
      set
      {
        __isset.power = true;
        this._power = value;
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

    /// <summary>
    /// The same sharing applies to this set; members added to the returned set are sent only if the
    /// set itself was assigned through the setter.
    /// </summary>
    public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardAction> AwardActions
    {
      get
      {
        return _awardActions;
      }
      set
      {
        __isset.awardActions = true;
        this._awardActions = value;
      }
    }

    public int KeepLoginDay
    {
      get
      {
        return _keepLoginDay;
      }
      set
      {
        __isset.keepLoginDay = true;
        this._keepLoginDay = value;
      }
    }

    public bool LoginRewardCollected
    {
      get
      {
        return _loginRewardCollected;
      }
      set
      {
        __isset.loginRewardCollected = true;
        this._loginRewardCollected = value;
      }
    }

    public bool PaidUser
    {
      get
      {
        return _paidUser;
      }
      set
      {
        __isset.paidUser = true;
        this._paidUser = value;
      }
    }

    public int CustomAvatarCount
    {
      get
      {
        return _customAvatarCount;
      }
      set
      {
        __isset.customAvatarCount = true;
        this._customAvatarCount = value;
      }
    }

    public bool AdClosed
    {
      get
      {
        return _adClosed;
      }
      set
      {
        __isset.adClosed = true;
        this._adClosed = value;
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

    /// <summary>
    /// Loops over field headers until Stop. Each case checks the wire type before reading, so a
    /// field sent with a different type is skipped whole rather than read with the wrong reader.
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
          // IDs here must match those in Write; changing one on only one side makes the peer skip
          // the value or store it in a different property.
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
            // Field 3 must arrive as Byte; an I32 sent for it would be skipped and AvatarId left
            // as it was.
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
            // Cases 5 through 11 all expect I32; each value goes through its property, so its flag
            // is raised.
            if (field.Type == Thrift.Protocol.TType.I32) {
              VIPLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Dollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              IllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ClubScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Glory = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces Reputation before the elements are read, so earlier elements
                // are dropped; a list header of count 0 yields an empty but flagged list.
                Reputation = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Runs exactly the count given in the list header; each element is a bare I32.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  Reputation.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipExp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh VIPFavour is created and filled by its own Read, which consumes the nested
              // struct up to its own Stop.
              VipFavour = new VIPFavour();
              VipFavour.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipRemainSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Power = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Replaces any previous Achievement object rather than updating it, so other
              // references to the old object keep the old data.
              Achievement = new Achievement();
              Achievement.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A fresh set replaces the old one. A repeated value, for example 4 twice in a set
                // header of count 2, leaves one member.
                AwardActions = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.AwardAction>();
                Thrift.Protocol.TSet _set4 = iprot.ReadSetBegin();
                for( int _i5 = 0; _i5 < _set4.Count; ++_i5)
                {
                  Lantevan.JallaBex.Protocol.Common.AwardAction _elem6;
                  // C# enum casts accept any int, so a value that is not a declared AwardAction
                  // member still goes into the set unchanged.
                  _elem6 = (Lantevan.JallaBex.Protocol.Common.AwardAction)iprot.ReadI32();
                  AwardActions.Add(_elem6);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.I32) {
              KeepLoginDay = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            // Fields 20, 21 and 23 must arrive as Bool; any other wire type is skipped.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LoginRewardCollected = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              PaidUser = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CustomAvatarCount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              AdClosed = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            // Country is field 24, the last one; Write also emits it last, though Read accepts any
            // order.
            if (field.Type == Thrift.Protocol.TType.String) {
              Country = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 25 from a peer whose struct has more fields, are skipped by their
          // wire type.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, so the protocol's field framing stays
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserInfo");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block rewrites Name, Type and ID before WriteFieldBegin, so
      // nothing carries over between fields.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-typed fields are written on the flag alone: Gold never assigned is omitted, while
      // Gold = 0 is written as 0.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and the flag.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Written with the Byte wire type to match the Byte check in Read.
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
      if (__isset.VIPLevel) {
        field.Name = "VIPLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VIPLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      if (__isset.dollar) {
        field.Name = "dollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Dollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.illegalCoin) {
        field.Name = "illegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IllegalCoin);
        oprot.WriteFieldEnd();
      }
      if (__isset.clubScore) {
        field.Name = "clubScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClubScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (__isset.glory) {
        field.Name = "glory";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Glory);
        oprot.WriteFieldEnd();
      }
      // Written only if the list was assigned and is not null; an empty list is still sent, as a
      // header with count 0.
      if (Reputation != null && __isset.reputation) {
        field.Name = "reputation";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries I32 and the current count, which the reader uses as its loop
          // bound.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, Reputation.Count));
          foreach (int _iter7 in Reputation)
          {
            oprot.WriteI32(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.vipExp) {
        field.Name = "vipExp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipExp);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own begin, fields, Stop and end inside this field.
      if (VipFavour != null && __isset.vipFavour) {
        field.Name = "vipFavour";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        VipFavour.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipRemainSeconds) {
        field.Name = "vipRemainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipRemainSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.power) {
        field.Name = "power";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      if (Achievement != null && __isset.achievement) {
        field.Name = "achievement";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Achievement.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AwardActions != null && __isset.awardActions) {
        field.Name = "awardActions";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // Each enum goes out as its int; the set's enumeration order decides the wire order,
          // which the receiving set ignores.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, AwardActions.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.AwardAction _iter8 in AwardActions)
          {
            oprot.WriteI32((int)_iter8);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.keepLoginDay) {
        field.Name = "keepLoginDay";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KeepLoginDay);
        oprot.WriteFieldEnd();
      }
      // Bools are written whenever flagged, so false is sent explicitly once it has been assigned.
      if (__isset.loginRewardCollected) {
        field.Name = "loginRewardCollected";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LoginRewardCollected);
        oprot.WriteFieldEnd();
      }
      if (__isset.paidUser) {
        field.Name = "paidUser";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PaidUser);
        oprot.WriteFieldEnd();
      }
      if (__isset.customAvatarCount) {
        field.Name = "customAvatarCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CustomAvatarCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.adClosed) {
        field.Name = "adClosed";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AdClosed);
        oprot.WriteFieldEnd();
      }
      if (Country != null && __isset.country) {
        field.Name = "country";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Country);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's loop; the struct end follows it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whatever its flag: unset ints show 0, null strings add nothing, and
    /// nested structs print "&lt;null&gt;" when null.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserInfo(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",AvatarId: ");
      __sb.Append(AvatarId);
      __sb.Append(",AvatarUrl: ");
      __sb.Append(AvatarUrl);
      __sb.Append(",VIPLevel: ");
      __sb.Append(VIPLevel);
      __sb.Append(",Gold: ");
      __sb.Append(Gold);
      __sb.Append(",Dollar: ");
      __sb.Append(Dollar);
      __sb.Append(",IllegalCoin: ");
      __sb.Append(IllegalCoin);
      __sb.Append(",ClubScore: ");
      __sb.Append(ClubScore);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",Glory: ");
      __sb.Append(Glory);
      __sb.Append(",Reputation: ");
      // Reputation and AwardActions go through Append(object), so each collection's own ToString
      // decides the text, not a listing of its elements.
      __sb.Append(Reputation);
      __sb.Append(",VipExp: ");
      __sb.Append(VipExp);
      __sb.Append(",VipFavour: ");
      __sb.Append(VipFavour== null ? "<null>" : VipFavour.ToString());
      __sb.Append(",VipRemainSeconds: ");
      __sb.Append(VipRemainSeconds);
      __sb.Append(",Power: ");
      __sb.Append(Power);
      __sb.Append(",Achievement: ");
      __sb.Append(Achievement== null ? "<null>" : Achievement.ToString());
      __sb.Append(",AwardActions: ");
      __sb.Append(AwardActions);
      __sb.Append(",KeepLoginDay: ");
      __sb.Append(KeepLoginDay);
      __sb.Append(",LoginRewardCollected: ");
      __sb.Append(LoginRewardCollected);
      __sb.Append(",PaidUser: ");
      __sb.Append(PaidUser);
      __sb.Append(",CustomAvatarCount: ");
      __sb.Append(CustomAvatarCount);
      __sb.Append(",AdClosed: ");
      __sb.Append(AdClosed);
      __sb.Append(",Country: ");
      __sb.Append(Country);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
