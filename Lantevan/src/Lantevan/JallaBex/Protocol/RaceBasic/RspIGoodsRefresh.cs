/*
 * Holds a reply of seven fields: a list of IllegalGoods (ID 1), integers for IDs 2 and 4 to 7, and
 * a PurchaseType enum (ID 3) carried on the wire as I32. Setters raise the __isset flags. Read
 * decodes by ID after a type check, and Write sends flagged fields in ID order with a final Stop.
 * The enum is converted by plain casts in both directions.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspIGoodsRefresh : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<IllegalGoods> _goodsList;
    private int _refreshRemainTime;
    /// <summary>
    /// Stored as the enum type but moved on the wire as a 32-bit integer.
    /// </summary>
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _refreshPurchaseType;
    private int _refreshCost;
    private int _currentGold;
    private int _currentDollar;
    private int _currentIllegalCoin;

    /// <summary>
    /// One presence flag per field, raised by setters and never cleared in this class.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool goodsList;
      public bool refreshRemainTime;
      public bool refreshPurchaseType;
      public bool refreshCost;
      public bool currentGold;
      public bool currentDollar;
      public bool currentIllegalCoin;
    }

    public RspIGoodsRefresh() {
    }

    public System.Collections.Generic.List<IllegalGoods> GoodsList
    {
      get
      {
        return _goodsList;
      }
      set
      {
        // The flag is set even for a null list, but Write also requires a non-null list before
        // sending it.
        __isset.goodsList = true;
        this._goodsList = value;
      }
    }

    public int RefreshRemainTime
    {
      get
      {
        return _refreshRemainTime;
      }
      set
      {
        __isset.refreshRemainTime = true;
        this._refreshRemainTime = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType RefreshPurchaseType
    {
      get
      {
        return _refreshPurchaseType;
      }
      set
      {
        __isset.refreshPurchaseType = true;
        this._refreshPurchaseType = value;
      }
    }

    public int RefreshCost
    {
      get
      {
        return _refreshCost;
      }
      set
      {
        __isset.refreshCost = true;
        this._refreshCost = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
      }
    }

    public int CurrentIllegalCoin
    {
      get
      {
        return _currentIllegalCoin;
      }
      set
      {
        __isset.currentIllegalCoin = true;
        this._currentIllegalCoin = value;
      }
    }

    /// <summary>
    /// Reads until Stop. Fields not present in the stream keep their earlier values and flags, so a
    /// reused instance can hold a mix of old and new data.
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one, and its length comes from the list header.
                // A count of 0 gives an empty list whose flag is set, so Write sends it as an
                // empty list.
                GoodsList = new System.Collections.Generic.List<IllegalGoods>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  IllegalGoods _elem3;
                  _elem3 = new IllegalGoods();
                  _elem3.Read(iprot);
                  GoodsList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RefreshRemainTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit value, including numbers with no named member in
              // PurchaseType, so the property can hold values outside the declared members.
              RefreshPurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RefreshCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentIllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type so the loop can go on.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order 1 to 7, reusing one TField and resetting Name, Type and ID
    /// each time, and finishes with Stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspIGoodsRefresh");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (GoodsList != null && __isset.goodsList) {
        field.Name = "goodsList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header gives element type Struct and the count, and each IllegalGoods then writes
          // itself.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GoodsList.Count));
          foreach (IllegalGoods _iter4 in GoodsList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshRemainTime) {
        field.Name = "refreshRemainTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshRemainTime);
        oprot.WriteFieldEnd();
      }
      // Like the integer fields, the enum depends only on its flag. Its default value is sent only
      // if it was assigned.
      if (__isset.refreshPurchaseType) {
        field.Name = "refreshPurchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Cast back to int so the value round-trips exactly, including numbers that do not match a
        // named member.
        oprot.WriteI32((int)RefreshPurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshCost) {
        field.Name = "refreshCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentIllegalCoin) {
        field.Name = "currentIllegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentIllegalCoin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The enum prints its member name, or its number when no member matches. GoodsList goes
    /// through Append(object), which shows the list type name rather than the goods, and nothing
    /// for null. Unset integers print 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspIGoodsRefresh(");
      __sb.Append("GoodsList: ");
      __sb.Append(GoodsList);
      __sb.Append(",RefreshRemainTime: ");
      __sb.Append(RefreshRemainTime);
      __sb.Append(",RefreshPurchaseType: ");
      __sb.Append(RefreshPurchaseType);
      __sb.Append(",RefreshCost: ");
      __sb.Append(RefreshCost);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",CurrentIllegalCoin: ");
      __sb.Append(CurrentIllegalCoin);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
