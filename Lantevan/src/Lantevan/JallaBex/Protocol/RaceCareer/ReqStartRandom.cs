/*
 * Request with a user id and a byte-sized tier, read and written in Thrift form. Setters flag
 * their fields, and Write sends only the flagged ones (ID 1 as I32, ID 2 as Byte). Read restores
 * them through the setters, skipping unknown IDs and mismatched types until the Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqStartRandom : Thrift.Protocol.TBase
  {
    private int _userId;

    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }

    /// <summary>
    /// Byte range of 0 to 255; Read accepts the value only when it is tagged Byte, the same type
    /// Write uses.
    /// </summary>
    private byte _tier;

    public byte Tier {
      get {
        return _tier;
      }
      set {
        __isset.tier = true;
        this._tier = value;
      }
    }


    /// <summary>
    /// Flags start false on a new instance, so calling Write on an untouched object emits only the
    /// Stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool tier;
    }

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
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Tier = iprot.ReadByte();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqStartRandom");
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
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values regardless of flags; an unset tier shows as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqStartRandom(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
