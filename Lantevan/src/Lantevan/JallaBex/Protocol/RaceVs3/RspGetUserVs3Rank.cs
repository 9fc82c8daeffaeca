/*
 * Carries a nested TierSortDetail struct as field 1 and an optional integer, BuyCarExpireTime, as
 * field 2, across a Thrift protocol. Setters raise presence flags, and Write sends only the
 * flagged fields, in ID order. Read walks the fields until the stop marker. It builds and decodes
 * a new TierSortDetail for field 1, reads field 2 as I32, and skips anything whose ID or type does
 * not match.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class RspGetUserVs3Rank : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.RaceBasic.TierSortDetail _detail;
    private int _buyCarExpireTime;

    /// <summary>
    /// Presence flags. Both start false, so a default instance writes an empty struct.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool detail;
      public bool buyCarExpireTime;
    }

    public RspGetUserVs3Rank() {
    }

    public Lantevan.Jallabex.Protocol.RaceBasic.TierSortDetail Detail
    {
      get
      {
        return _detail;
      }
      set
      {
        // Raised for any assignment, including null, which Write then filters out separately.
        __isset.detail = true;
        this._detail = value;
      }
    }

    public int BuyCarExpireTime
    {
      get
      {
        return _buyCarExpireTime;
      }
      set
      {
        __isset.buyCarExpireTime = true;
        this._buyCarExpireTime = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Fields the stream does not contain keep their previous value and flag. Nothing is reset
      // before reading.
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
              // Each field 1 creates a new detail object, so a repeated field 1 replaces the
              // earlier one.
              Detail = new Lantevan.Jallabex.Protocol.RaceBasic.TierSortDetail();
              Detail.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              BuyCarExpireTime = iprot.ReadI32();
            } else { 
              // A field 2 sent with a non-I32 type is consumed and ignored.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped with their contents, which keeps the reader aligned on the
            // next field header.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGetUserVs3Rank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both the flag and a non-null Detail are required before Detail.Write is called.
      if (Detail != null && __isset.detail) {
        field.Name = "detail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Detail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.buyCarExpireTime) {
        field.Name = "buyCarExpireTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuyCarExpireTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGetUserVs3Rank(");
      __sb.Append("Detail: ");
      // Detail prints as a placeholder when null. BuyCarExpireTime prints 0 when it was never set.
      __sb.Append(Detail== null ? "<null>" : Detail.ToString());
      __sb.Append(",BuyCarExpireTime: ");
      __sb.Append(BuyCarExpireTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
