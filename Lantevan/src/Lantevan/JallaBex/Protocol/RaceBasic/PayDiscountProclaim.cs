/*
 * Wraps a single string, ItemId, as Thrift field 1. The setter flags it present, and Read reads it
 * only when the field is tagged String. Write emits it only when it is both flagged and non-null;
 * otherwise it writes an empty struct.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class PayDiscountProclaim : Thrift.Protocol.TBase
  {
    private string _itemId;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool itemId;
    }

    public PayDiscountProclaim() {
    }

    public string ItemId
    {
      get
      {
        return _itemId;
      }
      set
      {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Any field other than a String under ID 1 is skipped by its declared type, so extra or
        // mistyped fields are consumed without error.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              ItemId = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PayDiscountProclaim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Setting ItemId to null after an earlier assignment leaves the flag true, but this null
      // check still drops the field.
      if (ItemId != null && __isset.itemId) {
        field.Name = "itemId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ItemId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null ItemId appends nothing, giving PayDiscountProclaim(ItemId: ).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PayDiscountProclaim(");
      __sb.Append("ItemId: ");
      __sb.Append(ItemId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
