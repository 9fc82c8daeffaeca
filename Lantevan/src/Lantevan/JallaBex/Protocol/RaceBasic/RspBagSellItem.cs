/*
 * Carries three optional 32-bit integer balances, CurrentGold, CurrentDollar and
 * CurrentIllegalCoin, as Thrift fields 1, 2 and 3. Each setter raises a matching __isset flag, and
 * Read sets values through those setters as their fields arrive. Write emits only flagged fields,
 * in ID order, followed by the Stop marker. Both sides must agree on these IDs and on I32 as the
 * type, since a mismatch makes Read skip the field.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspBagSellItem : Thrift.Protocol.TBase
  {
    private int _currentGold;
    private int _currentDollar;
    private int _currentIllegalCoin;

    /// <summary>
    /// The presence flags are independent. A message can carry, for example, only CurrentDollar,
    /// and Write then emits field 2 alone.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
      public bool currentDollar;
      public bool currentIllegalCoin;
    }

    public RspBagSellItem() {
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Arrival order does not matter: a stream with fields 3 then 1 sets CurrentIllegalCoin
        // then CurrentGold. A repeated ID overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentIllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognized IDs are skipped by their type, so the stream stays aligned for the next
          // field.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspBagSellItem");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block sets Name, Type and ID before WriteFieldBegin,
      // so nothing carries over from the previous field.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentIllegalCoin) {
        field.Name = "currentIllegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentIllegalCoin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspBagSellItem(");
      __sb.Append("CurrentGold: ");
      // Prints the stored value even when its flag is unset, so an absent field shows as 0.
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
