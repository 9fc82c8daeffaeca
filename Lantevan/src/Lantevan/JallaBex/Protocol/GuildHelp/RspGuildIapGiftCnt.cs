/*
 * Carries a reply of two 32-bit integers, Count at field ID 1 and RemainTime at ID 2, encoded as a
 * Thrift struct. Assigning either property records its presence in __isset. Write sends only the
 * recorded fields, followed by the Stop marker. Read fills the properties through the same
 * setters, so the flags show which values the peer sent.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class RspGuildIapGiftCnt : Thrift.Protocol.TBase
  {
    private int _count;
    private int _remainTime;

    /// <summary>
    /// Presence flags. They stay false until the matching setter runs, so they separate an unsent
    /// field from a sent value of 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool count;
      public bool remainTime;
    }

    public RspGuildIapGiftCnt() {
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

    public int RemainTime
    {
      get
      {
        return _remainTime;
      }
      set
      {
        __isset.remainTime = true;
        this._remainTime = value;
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
        // Each field is matched by ID, checked for type I32, and then read. Anything else,
        // including unknown IDs, is consumed by Skip so the stream stays aligned on the next field
        // header.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              // The value is consumed and discarded, so Count and its flag stay as they were
              // before this field.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainTime = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGuildIapGiftCnt");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: with only RemainTime = 30 assigned, this block is skipped and the struct holds
      // just field 2 with value 30.
      if (__isset.count) {
        field.Name = "count";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainTime) {
        field.Name = "remainTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows both values even when their flags are false, in which case each prints as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGuildIapGiftCnt(");
      __sb.Append("Count: ");
      __sb.Append(Count);
      __sb.Append(",RemainTime: ");
      __sb.Append(RemainTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
