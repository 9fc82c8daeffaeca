/*
 * Pairs a CarInfo in field 1 with a UserInfo in field 2 as one Thrift struct. Read accepts the
 * fields in any order, builds a new nested object for each, and lets that object read its own
 * fields. Write emits field 1 and then field 2, each only when it is flagged and non-null. Because
 * the setters mark __isset and Read uses the setters, whatever arrived is written again.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseOtherGarage : Thrift.Protocol.TBase
  {
    private CarInfo _equipedCar;
    private UserInfo _user;

    /// <summary>
    /// Flags for EquipedCar and User. They are set by any assignment, including null, and are never
    /// reset.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool equipedCar;
      public bool user;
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

    public UserInfo User
    {
      get
      {
        return _user;
      }
      set
      {
        __isset.user = true;
        this._user = value;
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
              // A fresh CarInfo is created for each field 1 seen, so a second Read on the same
              // object replaces the car rather than updating it in place.
              EquipedCar = new CarInfo();
              EquipedCar.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Same approach for field 2: a new UserInfo replaces any previous one and consumes
              // its nested struct from the stream.
              User = new UserInfo();
              User.Read(iprot);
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
      // The null check covers a property explicitly set to null, which leaves the flag true
      // without any value to write.
      if (EquipedCar != null && __isset.equipedCar) {
        field.Name = "equipedCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        EquipedCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (User != null && __isset.user) {
        field.Name = "user";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        User.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseOtherGarage(");
      __sb.Append("EquipedCar: ");
      // Each missing nested value prints as <null>. Otherwise the nested type's own ToString is
      // used.
      __sb.Append(EquipedCar== null ? "<null>" : EquipedCar.ToString());
      __sb.Append(",User: ");
      __sb.Append(User== null ? "<null>" : User.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
