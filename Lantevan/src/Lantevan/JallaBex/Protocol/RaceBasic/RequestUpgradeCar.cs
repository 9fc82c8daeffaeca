/*
 * Encodes and decodes a seven-field Thrift struct: a string CarUuid, the ints CarId, Cost and
 * MasterLevel, a double ValueAdd, and two enums, Assembly and PurchaseType, that travel as I32.
 * Each setter records presence in __isset. Read fills the properties by field ID and wire type.
 * Write emits the fields in ID order, 1 to 7, each only when its flag is set, and then the stop
 * marker. The enum fields are sent as their integer values, so both ends must agree on the enum
 * numbering.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestUpgradeCar : Thrift.Protocol.TBase
  {
    private string _carUuid;
    private int _carId;
    private CarAssembly _assembly;
    private double _valueAdd;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
    private int _cost;
    private int _masterLevel;

    /// <summary>
    /// There is one flag per field and all start false, so a freshly constructed instance writes
    /// only the stop marker inside its struct.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carUuid;
      public bool carId;
      public bool assembly;
      public bool valueAdd;
      public bool purchaseType;
      public bool cost;
      public bool masterLevel;
    }

    public RequestUpgradeCar() {
    }

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        // CarUuid can be set to null here and still be flagged; Write then skips it, because it
        // also requires a non-null value.
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public int CarId
    {
      get
      {
        return _carId;
      }
      set
      {
        __isset.carId = true;
        this._carId = value;
      }
    }

    public CarAssembly Assembly
    {
      get
      {
        return _assembly;
      }
      set
      {
        __isset.assembly = true;
        this._assembly = value;
      }
    }

    public double ValueAdd
    {
      get
      {
        return _valueAdd;
      }
      set
      {
        __isset.valueAdd = true;
        this._valueAdd = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType PurchaseType
    {
      get
      {
        return _purchaseType;
      }
      set
      {
        __isset.purchaseType = true;
        this._purchaseType = value;
      }
    }

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
      }
    }

    public int MasterLevel
    {
      get
      {
        return _masterLevel;
      }
      set
      {
        __isset.masterLevel = true;
        this._masterLevel = value;
      }
    }

    /// <summary>
    /// Fields may arrive in any order, and each is matched by its ID. A field whose wire type
    /// differs from the expected one is skipped rather than cast. Flags of fields missing from the
    /// stream keep their earlier state, so a reused instance keeps its earlier values.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does not check the value, so an integer with no matching CarAssembly
              // member is stored as it is; for example, 99 becomes (CarAssembly)99.
              Assembly = (CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              // ValueAdd is the only floating-point field and must arrive as a Thrift Double; an
              // I32 sent for field 4 is skipped.
              ValueAdd = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The same unchecked enum cast as for Assembly, applied here to PurchaseType.
              PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MasterLevel = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpgradeCar");
      oprot.WriteStructBegin(struc);
      // This single TField instance is reused for every field, and its Name, Type and ID are
      // overwritten before each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions are needed: the flag shows that the field was assigned, and the null check
      // avoids writing a string that does not exist.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Enums go out as their underlying int, which mirrors the cast in Read.
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      if (__isset.valueAdd) {
        field.Name = "valueAdd";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(ValueAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.purchaseType) {
        field.Name = "purchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.masterLevel) {
        field.Name = "masterLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MasterLevel);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestUpgradeCar(");
      __sb.Append("CarUuid: ");
      // A null CarUuid appends nothing, which gives "CarUuid: ,CarId: ..."; the enums print by
      // member name, or by number when the value is undefined.
      __sb.Append(CarUuid);
      __sb.Append(",CarId: ");
      __sb.Append(CarId);
      __sb.Append(",Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",ValueAdd: ");
      __sb.Append(ValueAdd);
      __sb.Append(",PurchaseType: ");
      __sb.Append(PurchaseType);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",MasterLevel: ");
      __sb.Append(MasterLevel);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
