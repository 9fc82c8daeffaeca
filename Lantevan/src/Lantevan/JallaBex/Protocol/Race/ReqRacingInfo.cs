/*
 * Holds a request made of a user id and a one-byte tier, and converts it to and from a Thrift
 * protocol stream. Setters mark fields in __isset. Write emits only the marked fields, in id
 * order, and ends with Stop. Read assigns through the setters, so every field it accepts becomes
 * marked.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class ReqRacingInfo : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Each flag turns true only through its setter. A default value such as Tier = 0 therefore
    /// still gets sent once it has been assigned.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool tier;
    }

    private int _userId;
    private byte _tier;
    public ReqRacingInfo.Isset __isset;
    
    public ReqRacingInfo() {
    }
    
    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }
    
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
    /// Reads until the Stop marker. Id 2 is accepted only as a Byte. An I32 under id 2 is skipped,
    /// which leaves Tier and its flag unchanged. Unknown ids are also skipped so that later fields
    /// still parse.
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
    
    /// <summary>
    /// Fields left unassigned are omitted entirely. A fresh instance writes only the struct frame
    /// and the Stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqRacingInfo");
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
    /// Prints both values even when they are unset. For example, after Tier = 5 alone it gives
    /// "ReqRacingInfo(UserId: 0,Tier: 5)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqRacingInfo(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
