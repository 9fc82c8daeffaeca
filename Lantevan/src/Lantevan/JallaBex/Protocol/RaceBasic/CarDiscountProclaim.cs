/*
 * Holds a car ID, a double discount and a URL string as Thrift fields 1, 2 and 3. Setters raise
 * __isset flags, and Read parses by field ID and type through those setters. Write emits each
 * field only when it is flagged, and Url must also be non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class CarDiscountProclaim : Thrift.Protocol.TBase
  {
    private int _carId;
    private double _discount;
    private string _url;

    /// <summary>
    /// One flag per property, set by its setter and by Read, and never cleared within this class.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carId;
      public bool discount;
      public bool url;
    }

    public CarDiscountProclaim() {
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

    public double Discount
    {
      get
      {
        return _discount;
      }
      set
      {
        __isset.discount = true;
        this._discount = value;
      }
    }

    public string Url
    {
      get
      {
        return _url;
      }
      set
      {
        __isset.url = true;
        this._url = value;
      }
    }

    /// <summary>
    /// Loops until the Stop field. IDs other than 1 to 3, or a known ID arriving with another type,
    /// are skipped through TProtocolUtil.Skip. Absent fields leave prior values untouched.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Double) {
              // Discount must arrive as Double; an I32 in this slot, for instance, is skipped and
              // Discount stays as it was.
              Discount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarDiscountProclaim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Fields are written in ID order 1, 2, 3; a CarId of 0 is still sent once it has been
      // assigned.
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.discount) {
        field.Name = "discount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Discount);
        oprot.WriteFieldEnd();
      }
      // Assigning null to Url sets the flag but suppresses field 3.
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarDiscountProclaim(");
      __sb.Append("CarId: ");
      __sb.Append(CarId);
      __sb.Append(",Discount: ");
      // Append(double) formats with the current culture, so the decimal separator can differ
      // between machines; a null Url appends nothing.
      __sb.Append(Discount);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
