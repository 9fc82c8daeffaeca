/*
 * Holds four optional values (two 32-bit integers, a byte and a string) and moves them to and from
 * a Thrift protocol stream. Each property setter records presence in __isset. Write emits only the
 * fields marked present, and the string must also be non-null. Read fills properties through those
 * same setters, so presence carries through a round trip. ToString prints every value whether set
 * or not.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class SimpleChallegeBean : Thrift.Protocol.TBase
  {
    private int _userId;
    private int _carId;
    private byte _avatarId;
    private string _avatarUrl;

    /// <summary>
    /// Presence flags, one per field, all false on a new instance. Any assignment through a setter
    /// raises one, so assigning 0 still counts as set and is written.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool carId;
      public bool avatarId;
      public bool avatarUrl;
    }

    public SimpleChallegeBean() {
    }

    public int userId
    {
      get
      {
        return _userId;
      }
      set
      {
        // Nothing in this class clears a flag, so to drop a field from Write a caller must reset
        // __isset.userId directly.
        __isset.userId = true;
        this._userId = value;
      }
    }

    public int carId
    {
      get
      {
        return _carId;
      }
      set
      {
        __isset.carId = true;
        this._carId = value;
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

    public string avatarUrl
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
    /// Reads field headers until a Stop marker. IDs 1 to 4 are accepted only with their expected
    /// wire type. A mismatched type or an unknown ID is skipped, leaving that property and its flag
    /// unchanged. Nothing is reset first, so reading into a reused instance keeps earlier values
    /// for fields absent from the stream.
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
              userId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              carId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              avatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              avatarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Paired with every ReadFieldBegin that returned a non-Stop field, including fields that
        // were skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Example: an instance with only userId = 7 set produces field 1 as I32 7 followed by the stop
    /// marker; the other three fields are absent from the output.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SimpleChallegeBean");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; Name, Type and ID are all overwritten before each
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(userId);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(carId);
        oprot.WriteFieldEnd();
      }
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(avatarId);
        oprot.WriteFieldEnd();
      }
      // A null avatarUrl is omitted even when its flag is set, since assigning null through the
      // setter still raises the flag.
      if (avatarUrl != null && __isset.avatarUrl) {
        field.Name = "avatarUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(avatarUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SimpleChallegeBean(");
      __sb.Append("userId: ");
      __sb.Append(userId);
      __sb.Append(",carId: ");
      __sb.Append(carId);
      __sb.Append(",avatarId: ");
      __sb.Append(avatarId);
      __sb.Append(",avatarUrl: ");
      __sb.Append(avatarUrl);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
