/*
 * Holds a join reply made of an integer size and two nested structs, each optional, with Thrift
 * Read and Write. Setters record presence in __isset, which Write checks along with a null test
 * for the structs. Read fills fields through those setters as they arrive, in any order, and skips
 * anything it does not expect.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class RspJoinRank : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Defaults to 0 until assigned; Write sends it only after the setter or Read has run.
    /// </summary>
    private int _raceSize;
    private Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo _advertiseInfo;
    private Lantevan.Jallabex.Protocol.Race.StoreRacingInfo _storeInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool raceSize;
      public bool advertiseInfo;
      public bool storeInfo;
    }

    public RspJoinRank() {
    }

    public int RaceSize
    {
      get
      {
        return _raceSize;
      }
      set
      {
        __isset.raceSize = true;
        this._raceSize = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo AdvertiseInfo
    {
      get
      {
        return _advertiseInfo;
      }
      set
      {
        __isset.advertiseInfo = true;
        this._advertiseInfo = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.StoreRacingInfo StoreInfo
    {
      get
      {
        return _storeInfo;
      }
      set
      {
        __isset.storeInfo = true;
        this._storeInfo = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read does not clear earlier values, so a field absent from the stream keeps whatever this
      // object held before.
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
              RaceSize = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh instance is created and filled by its own Read, which consumes the nested
              // struct through its Stop marker before the outer loop resumes.
              AdvertiseInfo = new Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo();
              AdvertiseInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              StoreInfo = new Lantevan.Jallabex.Protocol.Race.StoreRacingInfo();
              StoreInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspJoinRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The integer is written whenever it is flagged, even if it is 0; the two structs also need
      // a non-null value.
      if (__isset.raceSize) {
        field.Name = "raceSize";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceSize);
        oprot.WriteFieldEnd();
      }
      // Fields go out in ascending ID order, though the reader accepts any order.
      if (AdvertiseInfo != null && __isset.advertiseInfo) {
        field.Name = "advertiseInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        AdvertiseInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StoreInfo != null && __isset.storeInfo) {
        field.Name = "storeInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        StoreInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // WriteFieldStop closes the field list; without it the reader's loop would keep reading past
      // this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspJoinRank(");
      __sb.Append("RaceSize: ");
      __sb.Append(RaceSize);
      __sb.Append(",AdvertiseInfo: ");
      // RaceSize prints as 0 when never set, so the string does not show presence; the structs
      // print <null> when missing.
      __sb.Append(AdvertiseInfo== null ? "<null>" : AdvertiseInfo.ToString());
      __sb.Append(",StoreInfo: ");
      __sb.Append(StoreInfo== null ? "<null>" : StoreInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
