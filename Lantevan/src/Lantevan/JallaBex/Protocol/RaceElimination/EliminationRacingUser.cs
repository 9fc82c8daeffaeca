/*
 * Holds five optional values (an integer id, a name string, a byte, a second string and an integer
 * level) and serializes them with a Thrift protocol. Setters flag presence. Write emits flagged
 * fields in ID order 1 to 5 and omits null strings. Read decodes by ID and wire type through the
 * setters. EliminationRacingDetail reads and writes instances as the values of its Players map, so
 * each Read must stop exactly at this struct's own end.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class EliminationRacingUser : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _name;
    private byte _avatarId;
    private string _avatarUrl;
    private int _vipLevel;

    /// <summary>
    /// Flags start false, so a fresh instance writes nothing but the stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool avatarId;
      public bool avatarUrl;
      public bool vipLevel;
    }

    public EliminationRacingUser() {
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

    /// <summary>
    /// When called from the Players map reader, this starts at this struct's beginning and returns
    /// just past its end, which lets the map loop go on to read the next key.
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
        // Field 3 must arrive as Byte and fields 2 and 4 as String. Any other type for those IDs
        // is skipped, and the property keeps its previous value.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipLevel = iprot.ReadI32();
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

    /// <summary>
    /// Example: with UserId = 42 and Name = "A" set, the output holds field 1 (I32 42), field 2
    /// (String "A"), then stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EliminationRacingUser");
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
      // Name and AvatarUrl are the only reference fields, so only they need the non-null test; the
      // three numeric fields depend on their flags alone.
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Every value appears regardless of __isset. A null string adds no text, so an unset Name
    /// prints nothing after "Name: ".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EliminationRacingUser(");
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
