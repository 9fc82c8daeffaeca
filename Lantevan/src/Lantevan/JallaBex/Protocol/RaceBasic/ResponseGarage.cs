/*
 * Describes a garage: a list of CarInfo, the ID of the equipped car and a nested CarDeliverInfos.
 * These are exchanged as a Thrift struct with a list at field 1, an integer at field 2 and a
 * struct at field 3. Setters record presence in __isset. Write emits the recorded fields, the list
 * and the struct only when non-null. Read fills the object through the setters, so the flags match
 * the received fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseGarage : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<CarInfo> _cars;
    private int _equipedCarId;
    private CarDeliverInfos _carDeliverInfos;

    /// <summary>
    /// Presence flags. EquipedCarId defaults to 0, so its flag separates an omitted ID from an
    /// equipped car whose ID is 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool cars;
      public bool equipedCarId;
      public bool carDeliverInfos;
    }

    public ResponseGarage() {
    }

    public System.Collections.Generic.List<CarInfo> Cars
    {
      get
      {
        return _cars;
      }
      set
      {
        __isset.cars = true;
        this._cars = value;
      }
    }

    public int EquipedCarId
    {
      get
      {
        return _equipedCarId;
      }
      set
      {
        __isset.equipedCarId = true;
        this._equipedCarId = value;
      }
    }

    public CarDeliverInfos CarDeliverInfos
    {
      get
      {
        return _carDeliverInfos;
      }
      set
      {
        __isset.carDeliverInfos = true;
        this._carDeliverInfos = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Read replaces Cars with a new list rather than appending, so a repeated field 1,
                // or a second Read carrying field 1, keeps only the latest list.
                Cars = new System.Collections.Generic.List<CarInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Runs exactly the count from the list header, reading each element as a nested
                // CarInfo. A count of 0 leaves Cars as an empty list, unlike an absent field,
                // which leaves Cars untouched.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarInfo _elem3;
                  _elem3 = new CarInfo();
                  _elem3.Read(iprot);
                  Cars.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EquipedCarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CarDeliverInfos = new CarDeliverInfos();
              CarDeliverInfos.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGarage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, two cars with EquipedCarId = 5 and no delivery info write field 1 as a
      // two-element struct list, then field 2 = 5, then Stop. Field 3 is left out because
      // CarDeliverInfos is null.
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Cars.Count));
          foreach (CarInfo _iter4 in Cars)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.equipedCarId) {
        field.Name = "equipedCarId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EquipedCarId);
        oprot.WriteFieldEnd();
      }
      if (CarDeliverInfos != null && __isset.carDeliverInfos) {
        field.Name = "carDeliverInfos";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        CarDeliverInfos.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The integer is printed even when unset, and the nested delivery info through its own
    /// ToString or as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseGarage(");
      __sb.Append("Cars: ");
      __sb.Append(Cars);
      __sb.Append(",EquipedCarId: ");
      __sb.Append(EquipedCarId);
      __sb.Append(",CarDeliverInfos: ");
      __sb.Append(CarDeliverInfos== null ? "<null>" : CarDeliverInfos.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
