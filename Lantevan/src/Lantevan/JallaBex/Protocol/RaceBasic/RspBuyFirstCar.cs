/*
 * Carries one optional nested CarInfo struct as Thrift field 1. The CarInfo setter flags presence,
 * and Read creates a new CarInfo that reads its own fields from the stream. Write delegates to
 * CarInfo.Write only when the value is both flagged and not null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspBuyFirstCar : Thrift.Protocol.TBase
  {
    private CarInfo _carInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carInfo;
    }

    public RspBuyFirstCar() {
    }

    public CarInfo CarInfo
    {
      get
      {
        return _carInfo;
      }
      set
      {
        __isset.carInfo = true;
        this._carInfo = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new instance is assigned before its Read, so on a reused object the old
              // CarInfo is replaced rather than merged. The flag is set before any nested field is
              // read.
              CarInfo = new CarInfo();
              CarInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspBuyFirstCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Setting CarInfo to null still flags it, which is why the null check is needed here.
      if (CarInfo != null && __isset.carInfo) {
        field.Name = "carInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CarInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspBuyFirstCar(");
      __sb.Append("CarInfo: ");
      // A null CarInfo prints as <null> instead of having ToString called on it.
      __sb.Append(CarInfo== null ? "<null>" : CarInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
