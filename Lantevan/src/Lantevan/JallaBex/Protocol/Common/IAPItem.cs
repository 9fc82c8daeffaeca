/*
 * Serializes one in-app purchase entry over Thrift as 21 optional fields with IDs 1 to 21: ints,
 * strings, doubles, bools and two IAPType enum values carried as I32. Each property setter sets
 * its own __isset flag. Read walks the incoming fields, checks each field's wire type against its
 * ID and assigns through the setter, and Write emits flagged fields in ID order, adding a non-null
 * check for the two strings. Id and ID are separate properties on fields 1 and 15, and the int
 * property IAPType is distinct from the IAPType enum used by Type and Currency.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class IAPItem : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields. Each is assigned through its property, in both caller code and Read, so the
    /// matching __isset flag stays in step.
    /// </summary>
    private int _id;
    private string _orderId;
    private IAPType _type;
    private int _originalGet;
    private double _cost;
    private double _additionalPercent;
    private double _firstPayPercent;
    private bool _isHot;
    private bool _isBestValue;
    private bool _isDiscount;
    private double _valueGain;
    private double _firstPayMultiple;
    private double _payMultiple;
    private double _RMBPrice;
    /// <summary>
    /// _ID is separate from _id: they back ID (field 15) and Id (field 1), and each has its own
    /// flag.
    /// </summary>
    private int _ID;
    /// <summary>
    /// Currency reuses the IAPType enum, like _type.
    /// </summary>
    private IAPType _currency;
    private string _productID;
    private double _priceShow;
    /// <summary>
    /// _IAPType holds a plain int, distinct from the IAPType enum type used by _type and _currency.
    /// </summary>
    private int _IAPType;
    private int _diamond;
    private double _discount;

    /// <summary>
    /// Presence flags, one per property, set by each setter. Most fields are value types, so these
    /// flags are what separates an assigned 0, 0.0 or false from an unassigned one.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool orderId;
      public bool type;
      public bool originalGet;
      public bool cost;
      public bool additionalPercent;
      public bool firstPayPercent;
      public bool isHot;
      public bool isBestValue;
      public bool isDiscount;
      public bool valueGain;
      public bool firstPayMultiple;
      public bool payMultiple;
      public bool RMBPrice;
      /// <summary>
      /// Flag names follow property casing, so id and ID are different flags.
      /// </summary>
      public bool ID;
      public bool currency;
      public bool productID;
      public bool priceShow;
      public bool IAPType;
      public bool diamond;
      public bool discount;
    }

    /// <summary>
    /// All values start at their defaults with every flag false, so a new instance writes only the
    /// stop marker.
    /// </summary>
    public IAPItem() {
    }

    /// <summary>
    /// Separate from ID below; each of the two properties has its own backing field and flag.
    /// </summary>
    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Accepts null. The flag is still set, but Write omits a null string.
    /// </summary>
    public string OrderId
    {
      get
      {
        return _orderId;
      }
      set
      {
        __isset.orderId = true;
        this._orderId = value;
      }
    }

    /// <summary>
    /// Read fills this by casting the raw I32. A C# enum cast keeps any integer, whether or not a
    /// named member matches it, so Write sends the same number back.
    /// </summary>
    public IAPType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int OriginalGet
    {
      get
      {
        return _originalGet;
      }
      set
      {
        __isset.originalGet = true;
        this._originalGet = value;
      }
    }

    public double Cost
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

    public double AdditionalPercent
    {
      get
      {
        return _additionalPercent;
      }
      set
      {
        __isset.additionalPercent = true;
        this._additionalPercent = value;
      }
    }

    public double FirstPayPercent
    {
      get
      {
        return _firstPayPercent;
      }
      set
      {
        __isset.firstPayPercent = true;
        this._firstPayPercent = value;
      }
    }

    public bool IsHot
    {
      get
      {
        return _isHot;
      }
      set
      {
        __isset.isHot = true;
        this._isHot = value;
      }
    }

    public bool IsBestValue
    {
      get
      {
        return _isBestValue;
      }
      set
      {
        __isset.isBestValue = true;
        this._isBestValue = value;
      }
    }

    /// <summary>
    /// IsDiscount (field 10, bool) and Discount (field 21, double) are independent; neither
    /// property reads or changes the other.
    /// </summary>
    public bool IsDiscount
    {
      get
      {
        return _isDiscount;
      }
      set
      {
        __isset.isDiscount = true;
        this._isDiscount = value;
      }
    }

    public double ValueGain
    {
      get
      {
        return _valueGain;
      }
      set
      {
        __isset.valueGain = true;
        this._valueGain = value;
      }
    }

    public double FirstPayMultiple
    {
      get
      {
        return _firstPayMultiple;
      }
      set
      {
        __isset.firstPayMultiple = true;
        this._firstPayMultiple = value;
      }
    }

    public double PayMultiple
    {
      get
      {
        return _payMultiple;
      }
      set
      {
        __isset.payMultiple = true;
        this._payMultiple = value;
      }
    }

    public double RMBPrice
    {
      get
      {
        return _RMBPrice;
      }
      set
      {
        __isset.RMBPrice = true;
        this._RMBPrice = value;
      }
    }

    /// <summary>
    /// Separate from Id; it reads and writes field 15.
    /// </summary>
    public int ID
    {
      get
      {
        return _ID;
      }
      set
      {
        __isset.ID = true;
        this._ID = value;
      }
    }

    public IAPType Currency
    {
      get
      {
        return _currency;
      }
      set
      {
        __isset.currency = true;
        this._currency = value;
      }
    }

    /// <summary>
    /// Like OrderId, a null value is flagged but not written.
    /// </summary>
    public string ProductID
    {
      get
      {
        return _productID;
      }
      set
      {
        __isset.productID = true;
        this._productID = value;
      }
    }

    public double PriceShow
    {
      get
      {
        return _priceShow;
      }
      set
      {
        __isset.priceShow = true;
        this._priceShow = value;
      }
    }

    /// <summary>
    /// An int, not the enum: Read assigns field 19 directly, without a cast.
    /// </summary>
    public int IAPType
    {
      get
      {
        return _IAPType;
      }
      set
      {
        __isset.IAPType = true;
        this._IAPType = value;
      }
    }

    public int Diamond
    {
      get
      {
        return _diamond;
      }
      set
      {
        __isset.diamond = true;
        this._diamond = value;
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // The loop reads field headers until the stop marker. Fields are matched by ID, so their
      // order on the wire does not matter here.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatch is by field ID. Each case reads only when the wire type matches its declared
        // type (I32, String, Double or Bool); otherwise it skips the value, so the property keeps
        // its previous value and flag.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The enum arrives over the wire as I32 and is cast here. For example, a raw 2
              // becomes (IAPType)2, whichever member carries that number, if any.
              Type = (IAPType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OriginalGet = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Doubles must arrive as Double. An I32 on field 5 is skipped, not converted, so Cost
            // stays 0.0 and unflagged.
            if (field.Type == Thrift.Protocol.TType.Double) {
              Cost = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Double) {
              AdditionalPercent = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Double) {
              FirstPayPercent = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsHot = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsBestValue = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsDiscount = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Double) {
              ValueGain = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Double) {
              FirstPayMultiple = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Double) {
              PayMultiple = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Double) {
              RMBPrice = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Field 15 fills ID, not Id; field 1 fills Id.
              ID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Currency uses the same cast as Type on field 3.
              Currency = (IAPType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.String) {
              ProductID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Double) {
              PriceShow = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Field 19 goes to the int IAPType property with no cast.
              IAPType = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Diamond is an int, read only from an I32 field 20.
              Diamond = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Double) {
              // Discount is the last known field and must be a Double. A second occurrence of any
              // ID overwrites the first.
              Discount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 21 are skipped by wire type, keeping the reader aligned for the next
          // field.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd follows every field, read or skipped, so the next ReadFieldBegin starts at
        // a field header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      // Field IDs and types, set below, are what Read matches on; the names are carried in TField
      // for protocols that use them.
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPItem");
      oprot.WriteStructBegin(struc);
      // A single TField is reused; each block overwrites its name, type and ID before writing the
      // header.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields depend only on their flag. For example, Id set to 0 writes field 1 with
      // value 0, while an Id never set is left out.
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      // Strings also need a non-null value. Assigning null sets the flag, but the field is still
      // omitted.
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying integer, the reverse of the cast in Read.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.originalGet) {
        field.Name = "originalGet";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OriginalGet);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // Doubles are written unchanged; the percent, multiple and price fields get no rounding or
        // scaling in this class.
        oprot.WriteDouble(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.additionalPercent) {
        field.Name = "additionalPercent";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(AdditionalPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.firstPayPercent) {
        field.Name = "firstPayPercent";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(FirstPayPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.isHot) {
        field.Name = "isHot";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        // Bools are written only when flagged, so false is sent only if it was assigned.
        oprot.WriteBool(IsHot);
        oprot.WriteFieldEnd();
      }
      if (__isset.isBestValue) {
        field.Name = "isBestValue";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsBestValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.isDiscount) {
        field.Name = "isDiscount";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsDiscount);
        oprot.WriteFieldEnd();
      }
      if (__isset.valueGain) {
        field.Name = "valueGain";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(ValueGain);
        oprot.WriteFieldEnd();
      }
      if (__isset.firstPayMultiple) {
        field.Name = "firstPayMultiple";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(FirstPayMultiple);
        oprot.WriteFieldEnd();
      }
      if (__isset.payMultiple) {
        field.Name = "payMultiple";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PayMultiple);
        oprot.WriteFieldEnd();
      }
      if (__isset.RMBPrice) {
        field.Name = "RMBPrice";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RMBPrice);
        oprot.WriteFieldEnd();
      }
      // Field 15 carries ID; field 1 carried Id above.
      if (__isset.ID) {
        field.Name = "ID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ID);
        oprot.WriteFieldEnd();
      }
      if (__isset.currency) {
        field.Name = "currency";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        // Same enum-to-int conversion as Type.
        oprot.WriteI32((int)Currency);
        oprot.WriteFieldEnd();
      }
      // ProductID follows the same flag-and-null rule as OrderId.
      if (ProductID != null && __isset.productID) {
        field.Name = "productID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductID);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceShow) {
        field.Name = "priceShow";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(PriceShow);
        oprot.WriteFieldEnd();
      }
      if (__isset.IAPType) {
        field.Name = "IAPType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        // Written as a raw int with no conversion, unlike Type and Currency.
        oprot.WriteI32(IAPType);
        oprot.WriteFieldEnd();
      }
      if (__isset.diamond) {
        field.Name = "diamond";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Diamond);
        oprot.WriteFieldEnd();
      }
      if (__isset.discount) {
        field.Name = "discount";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Discount);
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the struct so a reader's loop ends here. With no flags set, this
      // marker and the struct framing are all that is written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every property whatever its flag, in field-ID order. Unset numbers show as 0, unset
    /// bools as False, and a null string appends nothing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IAPItem(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",OrderId: ");
      __sb.Append(OrderId);
      __sb.Append(",Type: ");
      // The enum appends its member name when one matches, otherwise its number.
      __sb.Append(Type);
      __sb.Append(",OriginalGet: ");
      __sb.Append(OriginalGet);
      __sb.Append(",Cost: ");
      // Doubles use the current culture's formatting, so the decimal separator can vary.
      __sb.Append(Cost);
      __sb.Append(",AdditionalPercent: ");
      __sb.Append(AdditionalPercent);
      __sb.Append(",FirstPayPercent: ");
      __sb.Append(FirstPayPercent);
      __sb.Append(",IsHot: ");
      __sb.Append(IsHot);
      __sb.Append(",IsBestValue: ");
      __sb.Append(IsBestValue);
      __sb.Append(",IsDiscount: ");
      __sb.Append(IsDiscount);
      __sb.Append(",ValueGain: ");
      __sb.Append(ValueGain);
      __sb.Append(",FirstPayMultiple: ");
      __sb.Append(FirstPayMultiple);
      __sb.Append(",PayMultiple: ");
      __sb.Append(PayMultiple);
      __sb.Append(",RMBPrice: ");
      __sb.Append(RMBPrice);
      __sb.Append(",ID: ");
      __sb.Append(ID);
      __sb.Append(",Currency: ");
      __sb.Append(Currency);
      __sb.Append(",ProductID: ");
      __sb.Append(ProductID);
      __sb.Append(",PriceShow: ");
      __sb.Append(PriceShow);
      __sb.Append(",IAPType: ");
      __sb.Append(IAPType);
      __sb.Append(",Diamond: ");
      __sb.Append(Diamond);
      __sb.Append(",Discount: ");
      __sb.Append(Discount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
