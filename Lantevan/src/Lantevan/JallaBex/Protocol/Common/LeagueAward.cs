/*
 * Carries a league award record across a Thrift protocol as seven optional fields, IDs 1 to 7:
 * three I32 values cast to and from AwardType, three plain I32 counts and one I64. Each property
 * setter records presence in __isset. Read fills fields through those setters as they arrive, and
 * Write sends only the flagged fields, so a decoded instance re-encodes with the same set of
 * fields. ToString reports every field whether set or not.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class LeagueAward : Thrift.Protocol.TBase
  {
    private AwardType _type;
    private int _amount;
    private long _compositeId;
    private AwardType _award;
    private int _num;
    private AwardType _coins;
    private int _keys;

    /// <summary>
    /// Presence flags, one per field. Each property setter raises its flag, and nothing in this
    /// class lowers one. Write checks the flags, not the values, so an explicitly assigned 0 is
    /// still sent, while a field never assigned is left out.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool type;
      public bool amount;
      public bool compositeId;
      public bool award;
      public bool num;
      public bool coins;
      public bool keys;
    }

    public LeagueAward() {
    }

    /// <summary>
    /// Getters return the backing field as is, so an unset field reads as its default: 0, or
    /// (AwardType)0 for the enum fields. Check __isset to tell an absent field from a zero.
    /// </summary>
    public AwardType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int Amount
    {
      get
      {
        return _amount;
      }
      set
      {
        __isset.amount = true;
        this._amount = value;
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

    public AwardType award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    public int num
    {
      get
      {
        return _num;
      }
      set
      {
        __isset.num = true;
        this._num = value;
      }
    }

    public AwardType coins
    {
      get
      {
        return _coins;
      }
      set
      {
        __isset.coins = true;
        this._coins = value;
      }
    }

    public int keys
    {
      get
      {
        return _keys;
      }
      set
      {
        __isset.keys = true;
        this._keys = value;
      }
    }

    /// <summary>
    /// Reads fields until the protocol reports a Stop-typed header, and assigns each recognised one
    /// through its setter so that its flag is raised. Fields absent from the stream keep the value
    /// and flag the instance already had, and a repeated ID overwrites the earlier value.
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
            // The wire type must match. If ID 1 arrives with another type, it is skipped, so Type
            // and its flag stay as they were instead of the value being read as the wrong type.
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int-to-enum cast does not check range, so a number that AwardType does not
              // name is stored as is.
              Type = (AwardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Amount = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              CompositeId = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              award = (AwardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              num = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              coins = (AwardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              keys = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type, so fields this class does not define do not stop
          // decoding.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct frame, then each flagged field in ID order, then the stop marker. Example:
    /// with only Amount = 5 and CompositeId = 9 set, the output holds field 2 (I32 5), field 3 (I64
    /// 9) and the stop, and reading that back raises just those two flags.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeagueAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      if (__isset.compositeId) {
        field.Name = "compositeId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CompositeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)award);
        oprot.WriteFieldEnd();
      }
      if (__isset.num) {
        field.Name = "num";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(num);
        oprot.WriteFieldEnd();
      }
      if (__isset.coins) {
        field.Name = "coins";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)coins);
        oprot.WriteFieldEnd();
      }
      if (__isset.keys) {
        field.Name = "keys";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(keys);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's field loop; without it the reader would treat
      // the following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field regardless of __isset, so unset fields show their defaults. Enum fields
    /// print their member name, or the number when the value has no name.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LeagueAward(");
      __sb.Append("Type: ");
      __sb.Append(Type);
      __sb.Append(",Amount: ");
      __sb.Append(Amount);
      __sb.Append(",CompositeId: ");
      __sb.Append(CompositeId);
      __sb.Append(",award: ");
      __sb.Append(award);
      __sb.Append(",num: ");
      __sb.Append(num);
      __sb.Append(",coins: ");
      __sb.Append(coins);
      __sb.Append(",keys: ");
      __sb.Append(keys);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
