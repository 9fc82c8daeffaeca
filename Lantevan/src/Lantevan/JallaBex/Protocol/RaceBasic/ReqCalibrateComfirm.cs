/*
 * Carries six values (a string, a CarAssembly enum and four ints) and copies them to and from a
 * Thrift protocol stream. Each property setter raises a matching flag in __isset. Write emits only
 * flagged fields, and CarUuid must also be non-null. Read assigns through those same setters, so a
 * decoded object flags exactly the fields that arrived. Read and Write pair fields by numeric ID 1
 * to 6 and by wire type, so changing an ID or type on one side alone makes the other side skip
 * that field. ToString prints every property whether flagged or not.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqCalibrateComfirm : Thrift.Protocol.TBase
  {
    private string _carUuid;
    private int _tier;
    private CarAssembly _assembly;
    private int _cost;
    private int _value;
    private int _checkSum;

    /// <summary>
    /// Presence flags, one per field. They start false, and only the property setters touch them,
    /// always turning them on and never off. An unset field and a field set to its default value
    /// can be told apart only here.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carUuid;
      public bool tier;
      public bool assembly;
      public bool cost;
      public bool value;
      public bool checkSum;
    }

    public ReqCalibrateComfirm() {
    }

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        // The flag is raised before the value is stored, so even an assigned null counts as set.
        // Write still drops a null through its own separate test.
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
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

    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }

    public int CheckSum
    {
      get
      {
        return _checkSum;
      }
      set
      {
        __isset.checkSum = true;
        this._checkSum = value;
      }
    }

    /// <summary>
    /// Fills this object from the stream until the Stop marker. Nothing is reset first, so fields
    /// missing from the input, or sent with the wrong type, keep whatever value and flag the object
    /// already had.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop ends the struct, and ReadFieldEnd is not called for it.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose ID matches but whose wire type differs is skipped rather than misread.
            // For example, ID 1 arriving as I32 leaves CarUuid and its flag untouched.
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The integer is cast to the enum without a range check, so a number with no named
              // CarAssembly member is still stored as it is.
              Assembly = (CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CheckSum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed and discarded, so input carrying extra fields still yields
          // the known ones.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order, each one only when flagged. With only Tier = 3 and Cost = 50 set,
    /// the output holds field 2 then field 4 then the stop marker. A fresh instance reading that
    /// output sees CarUuid as null and the remaining fields at their defaults.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCalibrateComfirm");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both tests are needed, because the flag alone would let an assigned null reach
      // WriteString.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying int, which mirrors the cast in Read.
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.value) {
        field.Name = "value";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      if (__isset.checkSum) {
        field.Name = "checkSum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CheckSum);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the loop in Read, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all six values regardless of __isset. An unset field therefore shows its default,
    /// such as 0 for the ints or nothing after "CarUuid: " when the string is null.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCalibrateComfirm(");
      __sb.Append("CarUuid: ");
      __sb.Append(CarUuid);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",Value: ");
      __sb.Append(Value);
      __sb.Append(",CheckSum: ");
      __sb.Append(CheckSum);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
