/*
 * Describes one challenge participant over Thrift with eleven optional fields. These are six
 * integers, a one-byte avatar id, a 16-bit car prototype id, and three strings for nickname, title
 * and name. Every setter flags its field in __isset, and Write emits flagged fields in ID order,
 * leaving out null strings. Read assigns through the setters, so the flags record which fields
 * arrived. ChallengeDetail nests this type for both sides of a challenge, and ToString prints
 * every value regardless of flags.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class ChallengeUser : Thrift.Protocol.TBase
  {
    /// <summary>
    /// This id is an int, unlike the string id of ChallengeDetail.
    /// </summary>
    private int _id;
    private string _nickName;
    private int _level;
    private int _carID;
    private int _challengeTime;
    private int _playerId;
    /// <summary>
    /// A single unsigned byte, so it holds values from 0 to 255.
    /// </summary>
    private byte _avatarId;
    private string _playerTitle;
    private int _gamePower;
    private string _playerName;
    /// <summary>
    /// A 16-bit signed value, so it ranges from -32768 to 32767.
    /// </summary>
    private short _carPrototypeId;

    /// <summary>
    /// All flags are false after construction, so a fresh ChallengeUser writes as an empty struct.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool nickName;
      public bool level;
      public bool carID;
      public bool challengeTime;
      public bool playerId;
      public bool avatarId;
      public bool playerTitle;
      public bool gamePower;
      public bool playerName;
      public bool carPrototypeId;
    }

    public ChallengeUser() {
    }

    public int id
    {
      get
      {
        return _id;
      }
      set
      {
        // Assigning 0 sets the flag, so Write emits field 1 with value 0.
        __isset.id = true;
        this._id = value;
      }
    }

    public string nickName
    {
      get
      {
        return _nickName;
      }
      set
      {
        // Assigning null also sets the flag, but Write skips null strings, so the field is still
        // absent.
        __isset.nickName = true;
        this._nickName = value;
      }
    }

    public int level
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

    public int carID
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

    public int challengeTime
    {
      get
      {
        return _challengeTime;
      }
      set
      {
        __isset.challengeTime = true;
        this._challengeTime = value;
      }
    }

    public int playerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public byte avatarId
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

    public string playerTitle
    {
      get
      {
        return _playerTitle;
      }
      set
      {
        __isset.playerTitle = true;
        this._playerTitle = value;
      }
    }

    public int gamePower
    {
      get
      {
        return _gamePower;
      }
      set
      {
        __isset.gamePower = true;
        this._gamePower = value;
      }
    }

    public string playerName
    {
      get
      {
        return _playerName;
      }
      set
      {
        __isset.playerName = true;
        this._playerName = value;
      }
    }

    public short carPrototypeId
    {
      get
      {
        return _carPrototypeId;
      }
      set
      {
        __isset.carPrototypeId = true;
        this._carPrototypeId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass handles one field. A Stop type ends the loop, and fields missing from the
        // message keep their prior values.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // ID 1 expects I32. Any other type is skipped, and id stays as it was.
              id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              nickName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              carID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              challengeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              playerId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // ID 7 must carry the Byte type. An I32 sent here is skipped, not narrowed.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              avatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              playerTitle = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              gamePower = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              playerName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            // The wire type must match exactly, so a carPrototypeId sent as I32 is skipped and
            // stays unflagged.
            if (field.Type == Thrift.Protocol.TType.I16) {
              carPrototypeId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so extra fields from a peer are ignored.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeUser");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and each block sets Name, Type and ID before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id);
        oprot.WriteFieldEnd();
      }
      // Strings need both their flag and a non-null value to be written.
      if (nickName != null && __isset.nickName) {
        field.Name = "nickName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(nickName);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level);
        oprot.WriteFieldEnd();
      }
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(carID);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeTime) {
        field.Name = "challengeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(challengeTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(playerId);
        oprot.WriteFieldEnd();
      }
      // The avatar is written as one byte with the Byte type, matching case 7 in Read.
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(avatarId);
        oprot.WriteFieldEnd();
      }
      if (playerTitle != null && __isset.playerTitle) {
        field.Name = "playerTitle";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(playerTitle);
        oprot.WriteFieldEnd();
      }
      if (__isset.gamePower) {
        field.Name = "gamePower";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gamePower);
        oprot.WriteFieldEnd();
      }
      if (playerName != null && __isset.playerName) {
        field.Name = "playerName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(playerName);
        oprot.WriteFieldEnd();
      }
      // Written as I16, matching case 11 in Read.
      if (__isset.carPrototypeId) {
        field.Name = "carPrototypeId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(carPrototypeId);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the reader's loop for this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeUser(");
      // All eleven values are printed whatever their flags. Unset ints show 0, and a null string
      // appends nothing.
      __sb.Append("id: ");
      __sb.Append(id);
      __sb.Append(",nickName: ");
      __sb.Append(nickName);
      __sb.Append(",level: ");
      __sb.Append(level);
      __sb.Append(",carID: ");
      __sb.Append(carID);
      __sb.Append(",challengeTime: ");
      __sb.Append(challengeTime);
      __sb.Append(",playerId: ");
      __sb.Append(playerId);
      __sb.Append(",avatarId: ");
      __sb.Append(avatarId);
      __sb.Append(",playerTitle: ");
      __sb.Append(playerTitle);
      __sb.Append(",gamePower: ");
      __sb.Append(gamePower);
      __sb.Append(",playerName: ");
      __sb.Append(playerName);
      __sb.Append(",carPrototypeId: ");
      __sb.Append(carPrototypeId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
