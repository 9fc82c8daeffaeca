/*
 * Request carrying a user id and a one-byte tier, with Thrift serialization. Setters flag their
 * fields, and Write sends the flagged ones (UserId as I32 on ID 1, Tier as Byte on ID 2). Read
 * fills them back through the setters and skips unknown IDs and mismatched types.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqCareerInfo : Thrift.Protocol.TBase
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
    /// Tier is a byte, so only 0 to 255 fit; a caller holding a wider value has to convert it
    /// before assigning.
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
    /// Presence flags raised by the setters; Write consults them, so an unassigned Tier is omitted
    /// rather than sent as 0.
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
            // The value is taken only when tagged Byte; a tier sent as I32 is skipped, and Tier
            // stays unset.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCareerInfo");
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
    /// The output ignores the flags, so an unset Tier appears as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCareerInfo(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
