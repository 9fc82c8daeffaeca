/*
 * Holds one ranking entry of nine fields, under field IDs 1 through 9, and moves it across a
 * Thrift protocol. The fields are a user ID, a name, an avatar ID held as a single byte, an avatar
 * URL, a VIP level, a nested ReputationLevel struct, a car ID, a whole-time integer and a country
 * string. Setters flag each assigned field in __isset. Write sends fields in ID order: it guards
 * the ints and the byte by flag alone, and the strings and the struct by flag plus a non-null
 * check. Read dispatches on field ID and wire type and hands the nested struct to its own Read.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class RankBean : Thrift.Protocol.TBase
  {
    private int _userID;
    private string _name;
    /// <summary>
    /// A C# byte, so the AvatarID property can only hold 0 to 255.
    /// </summary>
    private byte _avatarID;
    private string _avatarURL;
    private int _vipLevel;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _repuLv;
    private int _carID;
    private int _wholeTime;
    private string _country;

    /// <summary>
    /// Nine flags, one for each of field IDs 1 to 9. A newly constructed RankBean has every flag
    /// false, so it writes a struct with no fields.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userID;
      public bool name;
      public bool avatarID;
      public bool avatarURL;
      public bool vipLevel;
      public bool repuLv;
      public bool carID;
      public bool wholeTime;
      public bool country;
    }

    public RankBean() {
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

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel RepuLv
    {
      get
      {
        return _repuLv;
      }
      set
      {
        __isset.repuLv = true;
        this._repuLv = value;
      }
    }

    public int CarID
    {
      get
      {
        return _carID;
      }
      set
      {
        __isset.carID = true;
        this._carID = value;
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
    /// Expects the protocol to be positioned at the start of a RankBean struct. It consumes
    /// everything through the matching struct end, leaving the stream ready for whatever follows.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order and in any subset. Each recognized field goes through its
      // setter, so after Read the __isset flags show which fields arrived with the expected type,
      // plus any flags that were already set before the call.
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
            // The wire type must be Byte. An avatar ID sent as I32 is skipped rather than
            // narrowed, so AvatarID and its flag stay unchanged.
            if (field.Type == Thrift.Protocol.TType.Byte) {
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new ReputationLevel is allocated before each read of field 6, replacing any
              // earlier object, and then reads itself from the stream.
              RepuLv = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              RepuLv.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              Country = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as a tenth field, are skipped by wire type so the loop stays aligned
          // on the next field header.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits a complete struct, from begin through the stop marker and end, so an enclosing message
    /// can place it inside its own field markers.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RankBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, a bean with only UserID = 7 and Name = null assigned writes field 1 with the
      // value 7. It omits field 2 because Name is null despite its flag, and then writes the stop
      // marker.
      if (__isset.userID) {
        field.Name = "userID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserID);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // AvatarID is a value type, so its flag is the only guard, and an explicitly assigned 0 is
      // sent.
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
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (RepuLv != null && __isset.repuLv) {
        field.Name = "repuLv";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // RepuLv writes itself between field 6's begin and end markers.
        RepuLv.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarID);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      if (Country != null && __isset.country) {
        field.Name = "country";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Country);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RankBean(");
      __sb.Append("UserID: ");
      __sb.Append(UserID);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",AvatarID: ");
      __sb.Append(AvatarID);
      __sb.Append(",AvatarURL: ");
      __sb.Append(AvatarURL);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",RepuLv: ");
      // Only RepuLv gets an explicit <null>. Null values of Name, AvatarURL and Country append
      // nothing, so they show as an empty gap after their label.
      __sb.Append(RepuLv== null ? "<null>" : RepuLv.ToString());
      __sb.Append(",CarID: ");
      __sb.Append(CarID);
      __sb.Append(",WholeTime: ");
      __sb.Append(WholeTime);
      __sb.Append(",Country: ");
      __sb.Append(Country);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
