/*
 * Serializes a car UUID string (ID 1) and a CarComponent enum value (ID 2) over Thrift. The
 * setters raise isset flags, and Read fills the fields through those setters. Write sends each
 * field only when it is flagged, and the string must also be non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RepCpntFit : Thrift.Protocol.TBase
  {
    private string _carUuid;
    private CarComponent _component;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carUuid;
      public bool component;
    }

    public RepCpntFit() {
    }

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        __isset.carUuid = true;
        // The flag is set even for a null value, so Write's null check is what keeps a null UUID
        // off the wire.
        this._carUuid = value;
      }
    }

    public CarComponent Component
    {
      get
      {
        return _component;
      }
      set
      {
        __isset.component = true;
        this._component = value;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The wire integer is cast straight to CarComponent. A C# enum cast does not
              // validate, so a value outside the enum's members is kept as is.
              Component = (CarComponent)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RepCpntFit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null CarUuid is left out even when flagged, so a reader sees the field as absent.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      // Component is a value type, so the flag alone decides: an untouched Component is omitted,
      // while one set explicitly to 0 is written.
      if (__isset.component) {
        field.Name = "component";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Component);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RepCpntFit(");
      __sb.Append("CarUuid: ");
      __sb.Append(CarUuid);
      __sb.Append(",Component: ");
      // Appending the enum prints its member name, or the plain number when the value matches no
      // member.
      __sb.Append(Component);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
