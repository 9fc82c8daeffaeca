/*
 * Request with two optional fields: a 32-bit user id as Thrift field 1 and a boolean permit as
 * field 2. Each setter raises its __isset entry, and Write emits only flagged fields in ID order.
 * Read sets values through the setters, so the flags record what arrived.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestPermitJoinGuild : Thrift.Protocol.TBase
  {
    private int _userId;
    private bool _permit;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool permit;
    }

    public RequestPermitJoinGuild() {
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

    public bool Permit
    {
      get
      {
        return _permit;
      }
      set
      {
        // A deliberate Permit = false is marked and sent; only an untouched Permit is omitted.
        __isset.permit = true;
        this._permit = value;
      }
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
            // Field 2 must arrive typed as Bool; an I32 or any other type is skipped, and Permit
            // keeps its previous value and flag.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Permit = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestPermitJoinGuild");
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
      // With the flag off, a receiver reads Permit as false with __isset.permit false, so that
      // flag is the only way to tell an explicit false from an absent field.
      if (__isset.permit) {
        field.Name = "permit";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Permit);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestPermitJoinGuild(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Permit: ");
      // Bool values print as True or False, e.g. RequestPermitJoinGuild(UserId: 5,Permit: True).
      __sb.Append(Permit);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
