/*
 * Holds one player's basic profile as a Thrift struct and moves it to and from a Thrift protocol
 * stream. Each property setter marks its field in __isset. Write emits only the fields that are
 * marked, and reference fields must also be non-null. Read matches the incoming fields by numeric
 * ID and expected type, skips anything else, and assigns through the same setters, so every field
 * it reads also counts as set. The nested reputation struct is read and written by its own Read
 * and Write calls, which take the same protocol object.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class GCUserBasic : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _name;
    private byte _avatarId;
    private string _avatarURL;
    private int _vipLevel;
    private int _level;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _repuLevel;
    private int _reputation;

    /// <summary>
    /// Records which fields have been assigned, one flag per field. The setters only ever turn a
    /// flag on, and nothing in this class clears one. Setting a default value still counts: UserId
    /// = 0 makes Write emit field 1 with value 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool avatarId;
      public bool avatarURL;
      public bool vipLevel;
      public bool level;
      public bool repuLevel;
      public bool reputation;
    }

    /// <summary>
    /// Leaves every flag false, so writing a fresh instance produces only the stop marker.
    /// </summary>
    public GCUserBasic() {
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

    /// <summary>
    /// Consumes one struct from iprot, field by field, until the Stop marker appears. A field that
    /// never arrives keeps its current value and flag.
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
        // Fields are matched by wire ID, not by name. When a known ID arrives with an unexpected
        // type, it is skipped rather than cast, so the stream stays aligned for the next field.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new ReputationLevel replaces any earlier one before it is filled. If the nested
              // Read throws, RepuLevel already holds the new, partly filled instance and its flag
              // is true.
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
          // Unknown IDs are skipped by type, so a peer that sends extra fields can still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GCUserBasic");
      oprot.WriteStructBegin(struc);
      // This single TField is reused for every field. Its Name, Type and ID are overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // A reference field needs both a non-null value and its flag. Name set to null is flagged
      // but still left out of the output.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(AvatarId);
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
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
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
      // The stop marker ends the field loop in the reader's Read. Without it, the reader would run
      // on into whatever follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GCUserBasic(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Name: ");
      // A null Name appends nothing here, while a null RepuLevel below prints "<null>".
      __sb.Append(Name);
      __sb.Append(",AvatarId: ");
      __sb.Append(AvatarId);
      __sb.Append(",AvatarURL: ");
      __sb.Append(AvatarURL);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",RepuLevel: ");
      __sb.Append(RepuLevel== null ? "<null>" : RepuLevel.ToString());
      __sb.Append(",Reputation: ");
      __sb.Append(Reputation);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
