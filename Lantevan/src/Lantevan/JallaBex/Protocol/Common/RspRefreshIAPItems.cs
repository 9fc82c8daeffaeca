/*
 * Decodes and encodes a list of IAPItem structs, an optional StoreIapFirstRecord and two boolean
 * switches as Thrift fields 1 to 4. Nested values go through their own Read and Write, so this
 * class only frames the list and the struct around them. Each setter raises a flag in __isset;
 * Write sends the reference fields only when flagged and non-null, and the booleans whenever
 * flagged. Read leaves any field missing from the input at its default, null or false.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class RspRefreshIAPItems : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<IAPItem> _items;
    private StoreIapFirstRecord _firstPaidRecord;
    private bool _isFreeCashOn;
    private bool _isFreeGoldOn;

    /// <summary>
    /// Presence flags raised by the setters; they let Write tell an explicit false apart from a
    /// field never assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool items;
      public bool firstPaidRecord;
      public bool isFreeCashOn;
      public bool isFreeGoldOn;
    }

    public RspRefreshIAPItems() {
    }

    public System.Collections.Generic.List<IAPItem> Items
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

    public StoreIapFirstRecord FirstPaidRecord
    {
      get
      {
        return _firstPaidRecord;
      }
      set
      {
        __isset.firstPaidRecord = true;
        this._firstPaidRecord = value;
      }
    }

    public bool IsFreeCashOn
    {
      get
      {
        return _isFreeCashOn;
      }
      set
      {
        __isset.isFreeCashOn = true;
        this._isFreeCashOn = value;
      }
    }

    public bool IsFreeGoldOn
    {
      get
      {
        return _isFreeGoldOn;
      }
      set
      {
        __isset.isFreeGoldOn = true;
        this._isFreeGoldOn = value;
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
                // A fresh list replaces any earlier Items each time field 1 is read, so a repeated
                // field keeps only the last list rather than merging them.
                Items = new System.Collections.Generic.List<IAPItem>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header; a count of 0 yields an empty,
                // non-null Items with its flag set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  IAPItem _elem3;
                  // Each element is a complete IAPItem struct, read by its own Read from the same
                  // protocol.
                  _elem3 = new IAPItem();
                  _elem3.Read(iprot);
                  Items.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new record is assigned before its Read runs, so if that read throws,
              // FirstPaidRecord is left partly filled.
              FirstPaidRecord = new StoreIapFirstRecord();
              FirstPaidRecord.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsFreeCashOn = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsFreeGoldOn = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRefreshIAPItems");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Struct elements and the current count, which Read on the
          // other side uses to size its loop; three items give Struct with count 3.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Items.Count));
          foreach (IAPItem _iter4 in Items)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FirstPaidRecord != null && __isset.firstPaidRecord) {
        field.Name = "firstPaidRecord";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        FirstPaidRecord.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Booleans have no null state, so only the flag decides whether fields 3 and 4 are sent.
      if (__isset.isFreeCashOn) {
        field.Name = "isFreeCashOn";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFreeCashOn);
        oprot.WriteFieldEnd();
      }
      if (__isset.isFreeGoldOn) {
        field.Name = "isFreeGoldOn";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFreeGoldOn);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspRefreshIAPItems(");
      __sb.Append("Items: ");
      // Appending the List adds its type name rather than the items, and a null list adds nothing.
      __sb.Append(Items);
      __sb.Append(",FirstPaidRecord: ");
      // The nested record is printed through its own ToString, or as <null> when absent.
      __sb.Append(FirstPaidRecord== null ? "<null>" : FirstPaidRecord.ToString());
      __sb.Append(",IsFreeCashOn: ");
      __sb.Append(IsFreeCashOn);
      __sb.Append(",IsFreeGoldOn: ");
      __sb.Append(IsFreeGoldOn);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
