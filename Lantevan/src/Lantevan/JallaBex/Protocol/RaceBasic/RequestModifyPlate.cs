/*
 * Request with four optional fields: a purchase type and a cost as I32 fields 1 and 2, and a car
 * uuid and a text as string fields 3 and 4. Each setter raises its own __isset flag. Write emits
 * fields in ID order, requiring the flag for every field and also a non-null value for the two
 * strings. Read assigns through the setters, so the flags report which fields arrived.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestModifyPlate : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
    private int _cost;
    private string _carUuid;
    private string _text;

    /// <summary>
    /// Public and mutable, so a caller can clear a flag to hold back a field that was already
    /// assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool purchaseType;
      public bool cost;
      public bool carUuid;
      public bool text;
    }

    public RequestModifyPlate() {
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

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw 32-bit value is cast to PurchaseType, and Write casts it back to int, so
              // the wire carries only the number.
              PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Each string field is checked by type before reading; a field 4 arriving with another
            // type is skipped and Text is left as it was.
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestModifyPlate");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for all four fields, its name, type and ID overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.purchaseType) {
        field.Name = "purchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      // Both conditions are needed: setting CarUuid = null raises the flag, but the field is still
      // omitted, so the receiver sees it as absent rather than empty.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestModifyPlate(");
      // Values are printed regardless of flags; a null CarUuid or Text appends nothing, so a fresh
      // instance shows Cost: 0 and empty CarUuid and Text slots.
      __sb.Append("PurchaseType: ");
      __sb.Append(PurchaseType);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",CarUuid: ");
      __sb.Append(CarUuid);
      __sb.Append(",Text: ");
      __sb.Append(Text);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
