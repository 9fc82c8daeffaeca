/*
 * Carries three values through a Thrift protocol as fields 1 to 3: a BagItemType coded as I32, an
 * I64 CompositeId and an I32 Count. Setters raise __isset flags, Read assigns through the setters,
 * and Write sends only flagged fields, so what was read is what gets written back.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class BagItem : Thrift.Protocol.TBase
  {
    private BagItemType _itemType;
    /// <summary>
    /// The only I64 field in this struct; Read and Write use ReadI64 and WriteI64 for it.
    /// </summary>
    private long _compositeId;
    private int _count;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool itemType;
      public bool compositeId;
      public bool count;
    }

    public BagItem() {
    }

    public BagItemType ItemType
    {
      get
      {
        return _itemType;
      }
      set
      {
        __isset.itemType = true;
        this._itemType = value;
      }
    }

    public long CompositeId
    {
      get
      {
        return _compositeId;
      }
      set
      {
        __isset.compositeId = true;
        this._compositeId = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    /// <summary>
    /// Keeps earlier values for fields the stream lacks, since nothing is reset before the loop.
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
              // The I32 is cast to BagItemType with no range check here.
              ItemType = (BagItemType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // The wire type must be exactly I64: an I32 sent for ID 2 is skipped, not widened, and
            // CompositeId keeps its prior value.
            if (field.Type == Thrift.Protocol.TType.I64) {
              CompositeId = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 3 are skipped whole, so the next field header is read correctly.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Example: if ItemType is set and Count = 4, but CompositeId was never set, the output is
    /// field 1, then field 3 (I32 4), then the stop marker, with no field 2.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BagItem");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.itemType) {
        field.Name = "itemType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ItemType);
        oprot.WriteFieldEnd();
      }
      if (__isset.compositeId) {
        field.Name = "compositeId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CompositeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.count) {
        field.Name = "count";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values are printed without checking __isset, so an unset CompositeId shows as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BagItem(");
      __sb.Append("ItemType: ");
      __sb.Append(ItemType);
      __sb.Append(",CompositeId: ");
      __sb.Append(CompositeId);
      __sb.Append(",Count: ");
      __sb.Append(Count);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
