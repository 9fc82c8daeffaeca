/*
 * Describes one shop entry made of a nested BagItem, a purchase type, an integer cost and a bought
 * flag, as a Thrift struct. Setters mark __isset flags, and Read fills the fields through them;
 * the BagItem decodes itself from the same stream. Write emits flagged fields in ID order, and the
 * item must also be non-null. ToString prints every field whatever its flag, with <null> for a
 * missing item.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class IllegalGoods : Thrift.Protocol.TBase
  {
    private BagItem _item;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
    private int _cost;
    private bool _hasBought;

    /// <summary>
    /// A flag turns true when its setter runs. HasBought set to false is still marked and written,
    /// so a reader can tell an explicit false from a missing field.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool item;
      public bool purchaseType;
      public bool cost;
      public bool hasBought;
    }

    public IllegalGoods() {
    }

    public BagItem Item
    {
      get
      {
        return _item;
      }
      set
      {
        __isset.item = true;
        this._item = value;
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

    public bool HasBought
    {
      get
      {
        return _hasBought;
      }
      set
      {
        __isset.hasBought = true;
        this._hasBought = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new BagItem is created for each read, and its own Read consumes the nested
              // struct up to that struct's stop.
              Item = new BagItem();
              Item.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The I32 is cast to PurchaseType with no range check, so an undefined number is
              // kept as its raw value.
              PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Field 4 is accepted only as a Thrift Bool; any other type is skipped, and HasBought
            // keeps its prior value and flag.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              HasBought = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IllegalGoods");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A BagItem that was assigned but is null is left out, and a reader then keeps Item null.
      if (Item != null && __isset.item) {
        field.Name = "item";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Item.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.purchaseType) {
        field.Name = "purchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Written as the enum's underlying int, which mirrors the cast on read.
        oprot.WriteI32((int)PurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      // Only the flag is checked, so a flagged false goes on the wire as a Bool field.
      if (__isset.hasBought) {
        field.Name = "hasBought";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasBought);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IllegalGoods(");
      __sb.Append("Item: ");
      // Item is printed through its own ToString, or as <null> when absent.
      __sb.Append(Item== null ? "<null>" : Item.ToString());
      __sb.Append(",PurchaseType: ");
      __sb.Append(PurchaseType);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(",HasBought: ");
      __sb.Append(HasBought);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
