/*
 * Holds one gift offer, with an order id, a double cost, gold and cash amounts, a url string and a
 * remaining-seconds count, as a Thrift struct with six optional fields. Setters mark __isset
 * flags, and Read assigns through those setters when a field ID arrives with its expected type.
 * Write emits only the flagged fields in ID order, and the two strings must also be non-null.
 * ToString prints all six fields whatever their flags.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class IAPGiftItem : Thrift.Protocol.TBase
  {
    private string _orderId;
    private double _cost;
    private int _gold;
    private int _cash;
    private string _url;
    private int _remainSeconds;

    /// <summary>
    /// A flag is true only after its setter runs, through either direct assignment or Read. Fields
    /// never assigned are absent from Write's output.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool orderId;
      public bool cost;
      public bool gold;
      public bool cash;
      public bool url;
      public bool remainSeconds;
    }

    public IAPGiftItem() {
    }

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

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int Cash
    {
      get
      {
        return _cash;
      }
      set
      {
        __isset.cash = true;
        this._cash = value;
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
    /// Reads until a Stop field. IDs 1 to 6 are accepted only with their declared wire types, and
    /// anything else is skipped by type, so the stream stays aligned and the field keeps its old
    /// value.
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
            // A string arriving under an ID other than 1 or 5 is not taken as OrderId or Url; only
            // the ID picks the property.
            if (field.Type == Thrift.Protocol.TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Cost = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // The value is stored as received, with no check on range or sign.
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainSeconds = iprot.ReadI32();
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

    /// <summary>
    /// Writes the fields in ID order 1 to 6, each behind its flag, then a stop marker. For example,
    /// an item with Gold = 100 and Url assigned writes field 3 as an I32, then field 5 as a String,
    /// then the stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPGiftItem");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null OrderId is left out even when its flag is set, which avoids writing a null string.
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      if (__isset.cash) {
        field.Name = "cash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cash);
        oprot.WriteFieldEnd();
      }
      // Url follows the same rule: it needs both the flag and a non-null value to be written.
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      // The remaining-seconds value is written as received. A flagged 0 is still sent, so a reader
      // can tell an explicit 0 from a missing field.
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Null strings append nothing after their labels, and unset numbers show as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IAPGiftItem(");
      __sb.Append("OrderId: ");
      __sb.Append(OrderId);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",Gold: ");
      __sb.Append(Gold);
      __sb.Append(",Cash: ");
      __sb.Append(Cash);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
