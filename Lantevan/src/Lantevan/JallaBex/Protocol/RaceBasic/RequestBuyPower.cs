/*
 * Encodes a request with a single integer cost as field 1. It is written only after Cost has been
 * assigned, and it is read back through the Cost setter so the presence flag follows the wire.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestBuyPower : Thrift.Protocol.TBase
  {
    private int _cost;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool cost;
    }

    public RequestBuyPower() {
    }

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        // Marks cost present for any value, including 0 or negatives, since no range is enforced.
        __isset.cost = true;
        this._cost = value;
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
            // A field 1 that is not I32 is skipped, and Cost keeps its previous value and flag.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestBuyPower");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // With the flag clear, the written struct holds only the Stop marker, the same bytes as an
      // empty request.
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestBuyPower(");
      __sb.Append("Cost: ");
      // Prints 0 for an unset cost.
      __sb.Append(Cost);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
