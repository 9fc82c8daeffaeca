/*
 * Represents a package offer of five integer fields and a URL string, serialized with Thrift as
 * field IDs 1 to 6. Setters mark presence flags. Write sends the flagged integers, and the URL
 * only when it is flagged and non-null, ending with a stop marker. Read restores fields by ID
 * through the setters and skips unknown IDs and mismatched wire types. Because Read clears nothing
 * first, reading into an already used instance keeps any field the stream lacks.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class GiftPackageBean : Thrift.Protocol.TBase
  {
    private int _packageId;
    private int _carID;
    private int _goldPrice;
    private int _freeCash;
    private int _remainSeconds;
    private string _url;

    /// <summary>
    /// Flags record assignment rather than non-default values: a GoldPrice explicitly set to 0 is
    /// written as field 3, while an untouched GoldPrice is omitted.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool packageId;
      public bool carID;
      public bool goldPrice;
      public bool freeCash;
      public bool remainSeconds;
      public bool url;
    }

    /// <summary>
    /// Starts with every flag false and every value at 0 or null.
    /// </summary>
    public GiftPackageBean() {
    }

    public int PackageId
    {
      get
      {
        return _packageId;
      }
      set
      {
        __isset.packageId = true;
        this._packageId = value;
      }
    }

    public int CarID
    {
      get
      {
        return _carID;
      }
      set
      {
        __isset.carID = true;
        this._carID = value;
      }
    }

    public int GoldPrice
    {
      get
      {
        return _goldPrice;
      }
      set
      {
        __isset.goldPrice = true;
        this._goldPrice = value;
      }
    }

    public int FreeCash
    {
      get
      {
        return _freeCash;
      }
      set
      {
        __isset.freeCash = true;
        this._freeCash = value;
      }
    }

    /// <summary>
    /// A raw 32-bit count carried as-is in field 5; this class does no conversion or countdown on
    /// it.
    /// </summary>
    public int RemainSeconds
    {
      get
      {
        return _remainSeconds;
      }
      set
      {
        __isset.remainSeconds = true;
        this._remainSeconds = value;
      }
    }

    /// <summary>
    /// Setting Url flags it even when the value is null, and the null check in Write then keeps
    /// field 6 off the wire.
    /// </summary>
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads until the Stop header. IDs 1 to 5 must be I32 and ID 6 must be String; anything else
      // is skipped without touching the property or its flag.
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
              PackageId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GoldPrice = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FreeCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // An empty URL string is accepted and flagged like any other value.
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed by Skip so that later fields still line up.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftPackageBean");
      oprot.WriteStructBegin(struc);
      // The single TField is reused across blocks, so each block resets Name, Type and ID before
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: with PackageId = 5, GoldPrice = 0 and Url = null all set, the stream gets fields
      // 1 and 3 and the stop marker; field 6 is left out because it is null.
      if (__isset.packageId) {
        field.Name = "packageId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PackageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarID);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldPrice) {
        field.Name = "goldPrice";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldPrice);
        oprot.WriteFieldEnd();
      }
      if (__isset.freeCash) {
        field.Name = "freeCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written unconditionally, and Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Prints all six values in field order whether set or not; a null Url appends nothing after
      // its label.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GiftPackageBean(");
      __sb.Append("PackageId: ");
      __sb.Append(PackageId);
      __sb.Append(",CarID: ");
      __sb.Append(CarID);
      __sb.Append(",GoldPrice: ");
      __sb.Append(GoldPrice);
      __sb.Append(",FreeCash: ");
      __sb.Append(FreeCash);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
