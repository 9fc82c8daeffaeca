/*
 * Holds a reply made of a nested CarInfo struct (field 1) and two ints, CurrentGold and
 * CurrentCash (fields 2 and 3), and moves it to and from a Thrift protocol. The setters flag
 * presence in __isset. Read assigns through those setters and passes field 1 to CarInfo.Read.
 * Write emits each flagged field in ID order before the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseBuyGiftPackage : Thrift.Protocol.TBase
  {
    private CarInfo _carInfo;
    private int _currentGold;
    private int _currentCash;

    /// <summary>
    /// All three flags start false. Only assigning a property turns a flag on, whether directly or
    /// during Read, and nothing here turns one off.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carInfo;
      public bool currentGold;
      public bool currentCash;
    }

    public ResponseBuyGiftPackage() {
    }

    public CarInfo CarInfo
    {
      get
      {
        return _carInfo;
      }
      set
      {
        __isset.carInfo = true;
        this._carInfo = value;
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

    public int CurrentCash
    {
      get
      {
        return _currentCash;
      }
      set
      {
        __isset.currentCash = true;
        this._currentCash = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new CarInfo is made for each field 1, and it replaces any previous one instead
              // of merging into it.
              CarInfo = new CarInfo();
              CarInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Gold and cash are separate I32 fields. For instance, a stream holding only field 3
            // with 250 sets CurrentCash to 250 and leaves CurrentGold and its flag untouched.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any other ID is skipped by its type, which also steps over the nested data of struct
          // or list fields.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseBuyGiftPackage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The struct field needs both a non-null reference and its flag before it is written.
      if (CarInfo != null && __isset.carInfo) {
        field.Name = "carInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CarInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentCash) {
        field.Name = "currentCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentCash);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseBuyGiftPackage(");
      __sb.Append("CarInfo: ");
      // CarInfo prints through its own ToString, or <null> when it is missing; the ints print as
      // stored, which is 0 if they were never set.
      __sb.Append(CarInfo== null ? "<null>" : CarInfo.ToString());
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentCash: ");
      __sb.Append(CurrentCash);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
