namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseOtherGarage : Thrift.Protocol.TBase
  {
    private CarInfo _equipedCar;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool equipedCar;
    }

    public ResponseOtherGarage() {
    }

    public CarInfo EquipedCar
    {
      get
      {
        return _equipedCar;
      }
      set
      {
        __isset.equipedCar = true;
        this._equipedCar = value;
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
              EquipedCar = new CarInfo();
              EquipedCar.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseOtherGarage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (EquipedCar != null && __isset.equipedCar) {
        field.Name = "equipedCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        EquipedCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseOtherGarage(");
      __sb.Append("EquipedCar: ");
      __sb.Append(EquipedCar== null ? "<null>" : EquipedCar.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
