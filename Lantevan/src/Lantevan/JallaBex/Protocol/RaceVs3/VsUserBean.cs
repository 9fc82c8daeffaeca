/*
 * Describes one player in a versus match as a nine-field Thrift struct: id, name, avatar id and
 * URL, country, VIP level, score, rank and a list of tool kinds. Every setter raises a flag in
 * __isset. Write emits a field only when its flag is up and, for the string and list fields, only
 * when the value is also non-null. Read dispatches on field ID, checks the wire type, fills
 * properties through the setters, and skips unknown or mistyped fields so the stream stays
 * aligned.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class VsUserBean : Thrift.Protocol.TBase
  {
    private int _userID;
    private string _name;
    /// <summary>
    /// Stored as a C# byte, covering 0 to 255, and sent with WriteByte as a single byte.
    /// </summary>
    private byte _avatarID;
    private string _avatarURL;
    private string _country;
    private byte _vipLevel;
    private int _score;
    private int _rank;
    /// <summary>
    /// Tool kinds in order. Read replaces the whole list, and duplicates are kept as they arrive.
    /// </summary>
    private System.Collections.Generic.List<Vs3ToolType> _toolList;

    /// <summary>
    /// Presence flags for the nine fields. For a value-type field such as Score, only this flag
    /// tells a 0 that was set apart from one that was never set.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userID;
      public bool name;
      public bool avatarID;
      public bool avatarURL;
      public bool country;
      public bool vipLevel;
      public bool score;
      public bool rank;
      public bool toolList;
    }

    public VsUserBean() {
    }

    public int UserID
    {
      get
      {
        return _userID;
      }
      set
      {
        __isset.userID = true;
        this._userID = value;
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

    public byte AvatarID
    {
      get
      {
        return _avatarID;
      }
      set
      {
        __isset.avatarID = true;
        this._avatarID = value;
      }
    }

    public string AvatarURL
    {
      get
      {
        return _avatarURL;
      }
      set
      {
        __isset.avatarURL = true;
        this._avatarURL = value;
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

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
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

    /// <summary>
    /// The getter returns the list itself, so adding to it changes what Write sends without
    /// touching the flag. Assigning null raises the flag, but the field still stays off the wire.
    /// </summary>
    public System.Collections.Generic.List<Vs3ToolType> ToolList
    {
      get
      {
        return _toolList;
      }
      set
      {
        __isset.toolList = true;
        this._toolList = value;
      }
    }

    /// <summary>
    /// Fields may arrive in any order. Each recognised ID is accepted only with its expected wire
    /// type (I32, String, Byte or List); otherwise it is skipped, and the property keeps its
    /// earlier value and flag.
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
              UserID = iprot.ReadI32();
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
              // Read straight into the byte-typed property; a field typed I32 for this ID would be
              // skipped, not narrowed.
              AvatarID = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarURL = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Country = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              VipLevel = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list is made before any elements are read, so a zero-count list still
                // sets ToolList to an empty list and marks it present.
                ToolList = new System.Collections.Generic.List<Vs3ToolType>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header, and that many 32-bit values are read; for
                // example, a header of 3 reads three I32s.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Vs3ToolType _elem3;
                  // Each integer is cast to Vs3ToolType without a range check, so unknown values
                  // such as 7 survive a round trip.
                  _elem3 = (Vs3ToolType)iprot.ReadI32();
                  ToolList.Add(_elem3);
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
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VsUserBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value fields (userID, avatarID, vipLevel, score, rank) need only their flag to be written;
      // reference fields also need a non-null value.
      if (__isset.userID) {
        field.Name = "userID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserID);
        oprot.WriteFieldEnd();
      }
      // The null check keeps a name that was set to null through the setter off the wire.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.avatarID) {
        field.Name = "avatarID";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(AvatarID);
        oprot.WriteFieldEnd();
      }
      if (AvatarURL != null && __isset.avatarURL) {
        field.Name = "avatarURL";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarURL);
        oprot.WriteFieldEnd();
      }
      if (Country != null && __isset.country) {
        field.Name = "country";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Country);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      // The same double check applies to the list: if it is unset or null, no field 9 is written,
      // and a reader of this class then leaves ToolList null and unflagged.
      if (ToolList != null && __isset.toolList) {
        field.Name = "toolList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The list header records I32 elements and the current count, which must match the
          // number of WriteI32 calls that follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, ToolList.Count));
          foreach (Vs3ToolType _iter4 in ToolList)
          {
            // Enum values go out as their underlying integers, for example Wheel as 3.
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null string prints as nothing, and ToolList prints the list's type name rather than its
    /// elements.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VsUserBean(");
      __sb.Append("UserID: ");
      __sb.Append(UserID);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",AvatarID: ");
      __sb.Append(AvatarID);
      __sb.Append(",AvatarURL: ");
      __sb.Append(AvatarURL);
      __sb.Append(",Country: ");
      __sb.Append(Country);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",Score: ");
      __sb.Append(Score);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",ToolList: ");
      __sb.Append(ToolList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
