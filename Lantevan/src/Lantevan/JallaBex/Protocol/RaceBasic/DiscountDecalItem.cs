/*
 * Holds one discount entry (an integer id, a double discount and a remaining-seconds count) and
 * moves it to and from a Thrift protocol stream. Each property setter raises its flag in __isset.
 * Write emits only flagged fields in ascending field-ID order and then a stop marker. Read walks
 * the field headers until the stop marker and assigns through the setters, so the flags come back
 * on for whatever was present on the wire.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class DiscountDecalItem : Thrift.Protocol.TBase
  {
    private int _id;
    private double _discount;
    private int _remainSeconds;

    /// <summary>
    /// Presence flags, one per field, which record assignment rather than value: a Discount
    /// explicitly set to 0.0 is sent, while a Discount that was never set is omitted.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool discount;
      public bool remainSeconds;
    }

    public DiscountDecalItem() {
    }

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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops until a Stop-typed header. Fields absent from the stream leave their property and
      // flag as they were, and a known ID arriving with the wrong wire type is skipped without
      // touching either.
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
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Discount = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DiscountDecalItem");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: with only Id = 7 and RemainSeconds = 30 set, fields 1 and 3 are written and field
      // 2 is left out, so a fresh reader gets Discount 0 with its flag false.
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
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
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Prints all three values whether or not they were set, so an unset field shows its default
      // 0.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("DiscountDecalItem(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Discount: ");
      __sb.Append(Discount);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
