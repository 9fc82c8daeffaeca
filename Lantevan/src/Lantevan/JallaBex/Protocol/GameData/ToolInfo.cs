/*
 * Carries two optional Thrift fields: a PurchaseType enum sent as a 32-bit integer under ID 1, and
 * a list of 32-bit integers under ID 2. Setters mark presence. Write sends the enum whenever it is
 * marked and the list when it is marked and non-null, and Read fills each only when its ID arrives
 * with the expected wire type.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class ToolInfo : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _pchType;
    private System.Collections.Generic.List<int> _prices;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool pchType;
      public bool prices;
    }

    public ToolInfo() {
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType PchType
    {
      get
      {
        return _pchType;
      }
      set
      {
        __isset.pchType = true;
        this._pchType = value;
      }
    }

    public System.Collections.Generic.List<int> Prices
    {
      get
      {
        return _prices;
      }
      set
      {
        __isset.prices = true;
        this._prices = value;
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
              // The cast takes any integer without checking it against the named PurchaseType
              // values.
              PchType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier Prices, so a second field 2 in the same stream
                // overwrites rather than appends.
                Prices = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  // Elements keep wire order and duplicates: a list header of 3 followed by 10,
                  // 10, 20 yields Prices [10, 10, 20].
                  Prices.Add(_elem3);
                }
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ToolInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.pchType) {
        field.Name = "pchType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PchType);
        oprot.WriteFieldEnd();
      }
      // An empty non-null list is still written, as a list header with count 0 and no elements; a
      // null list is omitted even when marked.
      if (Prices != null && __isset.prices) {
        field.Name = "prices";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The count in the header is taken from Prices.Count before the loop, and the loop has
          // to write exactly that many integers.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, Prices.Count));
          foreach (int _iter4 in Prices)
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

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ToolInfo(");
      __sb.Append("PchType: ");
      __sb.Append(PchType);
      __sb.Append(",Prices: ");
      // Appends the list's own ToString, which for List<int> is its type name rather than the
      // prices; a null list appends nothing.
      __sb.Append(Prices);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
