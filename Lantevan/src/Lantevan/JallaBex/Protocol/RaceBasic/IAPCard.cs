/*
 * Holds one purchasable card offer as a Thrift struct with seven optional fields, and converts it
 * to and from a Thrift protocol stream. Each property setter marks its field in __isset. Read
 * fills fields through those setters as matching field IDs arrive, and Write emits only the fields
 * whose flag is set, so a card built with the empty constructor writes an empty struct. ToString
 * prints every field whatever its flag says.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class IAPCard : Thrift.Protocol.TBase
  {
    private string _orderId;
    private Lantevan.JallaBex.Protocol.Common.IAPType _type;
    private double _cost;
    private double _additionalPercent;
    private int _originalGet;
    private int _gotPerDay;
    private int _totalDays;

    /// <summary>
    /// Records which fields have been assigned. A flag turns true the first time its setter runs,
    /// even with a default value such as 0, and Write uses these flags to decide what goes on the
    /// wire.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool orderId;
      public bool type;
      public bool cost;
      public bool additionalPercent;
      public bool originalGet;
      public bool gotPerDay;
      public bool totalDays;
    }

    public IAPCard() {
    }

    public string OrderId
    {
      get
      {
        return _orderId;
      }
      set
      {
        // The flag is raised even when value is null, but Write also checks OrderId for null, so a
        // null id is still left out.
        __isset.orderId = true;
        this._orderId = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.IAPType Type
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

    public int GotPerDay
    {
      get
      {
        return _gotPerDay;
      }
      set
      {
        __isset.gotPerDay = true;
        this._gotPerDay = value;
      }
    }

    public int TotalDays
    {
      get
      {
        return _totalDays;
      }
      set
      {
        __isset.totalDays = true;
        this._totalDays = value;
      }
    }

    /// <summary>
    /// Consumes fields in any order until a Stop field arrives. A known ID is accepted only with
    /// its expected wire type. A mismatched type or an unknown ID is skipped, so extra or
    /// differently typed fields from a peer do not break decoding. Fields absent from the stream
    /// keep their current values and flags.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop marker is the only way out of the loop, and ReadStructEnd must follow it to
        // close the struct the caller opened.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The I32 is cast to IAPType with no range check, so a number with no named member
              // is stored as that raw value.
              Type = (Lantevan.JallaBex.Protocol.Common.IAPType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Cost = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              AdditionalPercent = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OriginalGet = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GotPerDay = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TotalDays = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their declared type, which moves the stream past the whole
          // value, nested structs included.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed before the next ReadFieldBegin so the protocol's field state stays
        // aligned.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the flagged fields in ID order 1 to 7, then a stop marker. For example, a card with
    /// only Cost = 4.99 assigned writes field 3 as a Double followed by the stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPCard");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; its name, type and ID are overwritten before each
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying int, which mirrors the cast Read performs on field
        // 2.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.additionalPercent) {
        field.Name = "additionalPercent";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(AdditionalPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.originalGet) {
        field.Name = "originalGet";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OriginalGet);
        oprot.WriteFieldEnd();
      }
      if (__isset.gotPerDay) {
        field.Name = "gotPerDay";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GotPerDay);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalDays) {
        field.Name = "totalDays";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalDays);
        oprot.WriteFieldEnd();
      }
      // Without this marker, a reader's field loop would have no Stop to end on.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Ignores __isset, so unset numbers show as 0 and a null OrderId appends nothing after its
    /// label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IAPCard(");
      __sb.Append("OrderId: ");
      __sb.Append(OrderId);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",AdditionalPercent: ");
      __sb.Append(AdditionalPercent);
      __sb.Append(",OriginalGet: ");
      __sb.Append(OriginalGet);
      __sb.Append(",GotPerDay: ");
      __sb.Append(GotPerDay);
      __sb.Append(",TotalDays: ");
      __sb.Append(TotalDays);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
