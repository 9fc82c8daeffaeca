/*
 * Request carrying one optional 32-bit user id as Thrift field 1. Assigning UserId raises
 * __isset.userId, and Write tests that flag to decide whether to emit the field. Read decodes
 * through the setter, so the flag shows whether an id was actually received.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestOtherGarage : Thrift.Protocol.TBase
  {
    private int _userId;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
    }

    public RequestOtherGarage() {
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reading stops at the Stop marker; fields with unknown IDs are skipped by wire type, so
      // extra fields from the sender do not break decoding.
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
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestOtherGarage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An untouched UserId is left off the wire rather than written as 0.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestOtherGarage(");
      __sb.Append("UserId: ");
      // Prints the stored id even when unset, so a fresh instance shows UserId: 0.
      __sb.Append(UserId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
