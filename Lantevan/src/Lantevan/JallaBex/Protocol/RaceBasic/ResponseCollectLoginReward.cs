/*
 * Carries the currency balances, plus an optional car and bag item, that result from collecting a
 * login reward. It converts them to and from a Thrift struct with three 32-bit integer fields (IDs
 * 1–3) and two nested struct fields (IDs 4–5). Assigning any property sets its __isset flag. Write
 * checks those flags and, for the nested objects, also requires a non-null reference. Read assigns
 * through the properties, so the flags on a decoded object mirror the fields actually received,
 * while CarInfo and BagItem encode themselves through their own Read and Write on the same
 * protocol.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseCollectLoginReward : Thrift.Protocol.TBase
  {
    private int _currentGold;
    private int _currentDollar;
    private int _currentShadowCoin;
    private CarInfo _car;
    private BagItem _bagItem;

    /// <summary>
    /// Presence flags. The integer fields have no null state, so these flags are the only record of
    /// whether a value was supplied.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
      public bool currentDollar;
      public bool currentShadowCoin;
      public bool car;
      public bool bagItem;
    }

    public ResponseCollectLoginReward() {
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

    public int CurrentShadowCoin
    {
      get
      {
        return _currentShadowCoin;
      }
      set
      {
        __isset.currentShadowCoin = true;
        this._currentShadowCoin = value;
      }
    }

    public CarInfo Car
    {
      get
      {
        return _car;
      }
      set
      {
        __isset.car = true;
        this._car = value;
      }
    }

    public BagItem BagItem
    {
      get
      {
        return _bagItem;
      }
      set
      {
        __isset.bagItem = true;
        this._bagItem = value;
      }
    }

    /// <summary>
    /// Reads fields in whatever order they arrive until Stop. A repeated ID overwrites the earlier
    /// value, and mismatched or unknown fields are skipped so the stream stays aligned.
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
              CurrentShadowCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // A fresh CarInfo is created and handed the protocol. It reads the nested struct up to
            // its own Stop before control returns here for ReadFieldEnd.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Car = new CarInfo();
              Car.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              BagItem = new BagItem();
              BagItem.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseCollectLoginReward");
      oprot.WriteStructBegin(struc);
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
      if (__isset.currentShadowCoin) {
        field.Name = "currentShadowCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentShadowCoin);
        oprot.WriteFieldEnd();
      }
      // Both conditions are needed, because assigning Car = null sets the flag but leaves nothing
      // to write, so the field is omitted. For example, a reward with no car writes only IDs 1–3,
      // plus 5 if a bag item is present.
      if (Car != null && __isset.car) {
        field.Name = "car";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Car.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BagItem != null && __isset.bagItem) {
        field.Name = "bagItem";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        BagItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all five members whether or not they were set, so an unset integer appears as 0 and
    /// an unset nested object as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseCollectLoginReward(");
      __sb.Append("CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",CurrentShadowCoin: ");
      __sb.Append(CurrentShadowCoin);
      __sb.Append(",Car: ");
      __sb.Append(Car== null ? "<null>" : Car.ToString());
      __sb.Append(",BagItem: ");
      __sb.Append(BagItem== null ? "<null>" : BagItem.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
