/*
 * Serializes a five-field result message over Thrift: a string racingUuid, an int pos, a nested
 * Award struct, a RacingStatus enum carried as an I32, and a nested StoreAdvertiseInfo struct.
 * Setters mark __isset flags. Write emits a field only when its flag is set and, for reference
 * types, its value is non-null. Read walks the incoming fields until the stop marker, and each
 * nested struct is handled by its own Read and Write. Read neither resets values nor clears flags,
 * so a reused instance keeps any field that the new message omits.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class PublishRankEnd : Thrift.Protocol.TBase
  {
    private string _racingUuid;
    private int _pos;
    private Lantevan.JallaBex.Protocol.Common.Award _award;
    private Lantevan.Jallabex.Protocol.Race.RacingStatus _raceStatus;
    private Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo _advertiseInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool pos;
      public bool award;
      public bool raceStatus;
      public bool advertiseInfo;
    }

    public PublishRankEnd() {
    }

    public string RacingUuid
    {
      get
      {
        return _racingUuid;
      }
      set
      {
        __isset.racingUuid = true;
        this._racingUuid = value;
      }
    }

    public int Pos
    {
      get
      {
        return _pos;
      }
      set
      {
        __isset.pos = true;
        this._pos = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.Award Award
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

    public Lantevan.Jallabex.Protocol.Race.RacingStatus RaceStatus
    {
      get
      {
        return _raceStatus;
      }
      set
      {
        __isset.raceStatus = true;
        this._raceStatus = value;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Pos = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh Award is created each time field 3 appears, and it then fills itself from
              // the stream. Any earlier Award object on this instance is replaced rather than
              // merged into.
              Award = new Lantevan.JallaBex.Protocol.Common.Award();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The enum cast does not check the value. An I32 such as 99 with no matching
              // RacingStatus member is stored as it is, and Write sends the same 99 back.
              RaceStatus = (Lantevan.Jallabex.Protocol.Race.RacingStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AdvertiseInfo = new Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo();
              AdvertiseInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishRankEnd");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Fields are written in ID order, 1 to 5. For example, with only Pos = 3 and RaceStatus
      // assigned, the output is field 2, then field 4, then the stop marker.
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Pos);
        oprot.WriteFieldEnd();
      }
      // The nested Award writes its own body between this field's begin and end markers.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // RaceStatus is a value type, so only its flag guards it. The enum's zero value is sent only
      // after an explicit assignment.
      if (__isset.raceStatus) {
        field.Name = "raceStatus";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The value is cast back to int, so the enum travels as the same I32 type that Read
        // expects for field 4.
        oprot.WriteI32((int)RaceStatus);
        oprot.WriteFieldEnd();
      }
      if (AdvertiseInfo != null && __isset.advertiseInfo) {
        field.Name = "advertiseInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        AdvertiseInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishRankEnd(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",Award: ");
      // Absent nested structs print as <null>. A null string passed to Append adds nothing, and
      // unset ints print as 0, so ToString cannot tell an unset value from a zero.
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",RaceStatus: ");
      __sb.Append(RaceStatus);
      __sb.Append(",AdvertiseInfo: ");
      __sb.Append(AdvertiseInfo== null ? "<null>" : AdvertiseInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
