/*
 * Carries six scalar values and one list of I32 values through a Thrift protocol, with field IDs 1
 * to 7. Setters flag each value in __isset, Read fills the object through those setters, and Write
 * emits flagged fields in ID order followed by a stop marker. Two fields hold PurchaseType values
 * that travel as I32 through casts. SellMatPrice is the only field whose Write also requires a
 * non-null value.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class BagInit : Thrift.Protocol.TBase
  {
    private int _level;
    private int _capacity;
    private int _nextCapacity;
    /// <summary>
    /// PurchaseType values are kept here and cast to and from I32 at the protocol boundary.
    /// </summary>
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _expandPurchaseType;
    private int _expandCost;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _sellMatPurchaseType;
    /// <summary>
    /// Null until set or read; Write treats null as absent even if flagged.
    /// </summary>
    private System.Collections.Generic.List<int> _sellMatPrice;

    /// <summary>
    /// Flags start false and only setters raise them. As a public struct field they can be lowered
    /// in place, for example __isset.level = false, to keep Level out of the next Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool level;
      public bool capacity;
      public bool nextCapacity;
      public bool expandPurchaseType;
      public bool expandCost;
      public bool sellMatPurchaseType;
      public bool sellMatPrice;
    }

    public BagInit() {
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int Capacity
    {
      get
      {
        return _capacity;
      }
      set
      {
        __isset.capacity = true;
        this._capacity = value;
      }
    }

    public int NextCapacity
    {
      get
      {
        return _nextCapacity;
      }
      set
      {
        __isset.nextCapacity = true;
        this._nextCapacity = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType ExpandPurchaseType
    {
      get
      {
        return _expandPurchaseType;
      }
      set
      {
        __isset.expandPurchaseType = true;
        this._expandPurchaseType = value;
      }
    }

    public int ExpandCost
    {
      get
      {
        return _expandCost;
      }
      set
      {
        __isset.expandCost = true;
        this._expandCost = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType SellMatPurchaseType
    {
      get
      {
        return _sellMatPurchaseType;
      }
      set
      {
        __isset.sellMatPurchaseType = true;
        this._sellMatPurchaseType = value;
      }
    }

    public System.Collections.Generic.List<int> SellMatPrice
    {
      get
      {
        return _sellMatPrice;
      }
      // Assigning stores the caller's list reference rather than a copy, so later changes to that
      // list show up in the next Write.
      set
      {
        __isset.sellMatPrice = true;
        this._sellMatPrice = value;
      }
    }

    /// <summary>
    /// Fills this object in place, with no reset first, so fields the stream lacks keep whatever
    /// they held before.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Capacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NextCapacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // No check is made here that the I32 names a known PurchaseType before it is stored.
              ExpandPurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExpandCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SellMatPurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // Only a List wire type is accepted for ID 7; any other type for this ID is skipped,
            // and SellMatPrice stays as it was.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is made on every read, so an earlier list is replaced rather than
                // appended to. An empty wire list yields an empty list, not null.
                SellMatPrice = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The loop runs for the element count in the list header and reads one I32 per
                // element; a header count of 3 reads exactly three values.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  SellMatPrice.Add(_elem3);
                }
                // ReadListEnd closes the list before ReadFieldEnd closes the field.
                iprot.ReadListEnd();
              }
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
    /// Fields go out in ascending ID order, each only when flagged, followed by the stop marker
    /// that ends the reader's loop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BagInit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.capacity) {
        field.Name = "capacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Capacity);
        oprot.WriteFieldEnd();
      }
      if (__isset.nextCapacity) {
        field.Name = "nextCapacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NextCapacity);
        oprot.WriteFieldEnd();
      }
      if (__isset.expandPurchaseType) {
        field.Name = "expandPurchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Cast back to int so the receiver reads it as the I32 it expects for ID 4.
        oprot.WriteI32((int)ExpandPurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.expandCost) {
        field.Name = "expandCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpandCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.sellMatPurchaseType) {
        field.Name = "sellMatPurchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SellMatPurchaseType);
        oprot.WriteFieldEnd();
      }
      // Requires both a non-null list and the flag; setting SellMatPrice = null raises the flag
      // but still omits field 7.
      if (SellMatPrice != null && __isset.sellMatPrice) {
        field.Name = "sellMatPrice";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the list's current Count. For [5, 8] it writes a
          // header of 2, followed by 5 and 8.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, SellMatPrice.Count));
          foreach (int _iter4 in SellMatPrice)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every value regardless of __isset; a null SellMatPrice appends nothing after its
    /// label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BagInit(");
      __sb.Append("Level: ");
      __sb.Append(Level);
      __sb.Append(",Capacity: ");
      __sb.Append(Capacity);
      __sb.Append(",NextCapacity: ");
      __sb.Append(NextCapacity);
      __sb.Append(",ExpandPurchaseType: ");
      __sb.Append(ExpandPurchaseType);
      __sb.Append(",ExpandCost: ");
      __sb.Append(ExpandCost);
      __sb.Append(",SellMatPurchaseType: ");
      __sb.Append(SellMatPurchaseType);
      __sb.Append(",SellMatPrice: ");
      __sb.Append(SellMatPrice);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
