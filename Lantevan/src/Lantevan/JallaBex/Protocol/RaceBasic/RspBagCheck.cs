/*
 * Wraps an optional list of BagItem structs and moves it to and from a Thrift protocol stream. The
 * Items setter flags the field in __isset. Read builds a fresh list from the stream's list header,
 * filling it through each element's own Read. Write emits field 1 only when Items is both flagged
 * and not null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspBagCheck : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<BagItem> _items;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool items;
    }

    public RspBagCheck() {
    }

    public System.Collections.Generic.List<BagItem> Items
    {
      get
      {
        return _items;
      }
      set
      {
        __isset.items = true;
        this._items = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier Items, so a reused instance never mixes old
                // and new entries. An empty list header yields an empty but flagged list.
                Items = new System.Collections.Generic.List<BagItem>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  BagItem _elem3;
                  _elem3 = new BagItem();
                  _elem3.Read(iprot);
                  Items.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 with any type other than a list is skipped, and Items keeps its prior
              // value.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspBagCheck");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The declared count matches the elements written below. An empty Items writes a
          // zero-count header with no elements.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Items.Count));
          foreach (BagItem _iter4 in Items)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspBagCheck(");
      __sb.Append("Items: ");
      // Shows the list's own ToString text, not its items.
      __sb.Append(Items);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
