/*
 * Describes a join request with six fields sent over Thrift, under IDs 1 to 6: a racing UUID
 * string, a racing info ID, a tier, a car UUID string, a car ID and a score. Property setters flag
 * each field in __isset. Write checks those flags, plus a non-null check for the two strings, to
 * decide what goes on the wire. Read restores fields through the same setters and skips unknown
 * IDs and mismatched types. Four of the six fields are ints, and each is written whenever it is
 * flagged, even when its value is zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class ReqJoinRank : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    private int _racingInfoID;
    private int _tier;
    private string _carUUID;
    private int _carId;
    private int _score;

    /// <summary>
    /// Flags start false and only the setters turn them on. Nothing in this class clears them, but
    /// __isset is a public field, so a caller can reset a flag directly or use a new instance to
    /// drop a field from the next Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool racingInfoID;
      public bool tier;
      public bool carUUID;
      public bool carId;
      public bool score;
    }

    public ReqJoinRank() {
    }

    public string RacingUUID
    {
      get
      {
        return _racingUUID;
      }
      set
      {
        __isset.racingUUID = true;
        this._racingUUID = value;
      }
    }

    public int RacingInfoID
    {
      get
      {
        return _racingInfoID;
      }
      set
      {
        __isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public string CarUUID
    {
      get
      {
        return _carUUID;
      }
      set
      {
        __isset.carUUID = true;
        this._carUUID = value;
      }
    }

    public int CarId
    {
      get
      {
        return _carId;
      }
      set
      {
        __isset.carId = true;
        this._carId = value;
      }
    }

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // ReadFieldBegin returns the next field's header. A Stop type ends the struct, so a
        // message with no fields leaves this instance untouched.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The UUID strings are accepted only with the String wire type. Any other type under
            // ID 1 or 4 is skipped.
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RacingInfoID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Score is read as a signed 32-bit value, so negative scores pass through unchanged.
              Score = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqJoinRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, if RacingUUID is set to null and Tier to 2, Write outputs only field 3 with
      // the value 2 and then the stop marker. The null UUID is dropped even though its flag is
      // true.
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.racingInfoID) {
        field.Name = "racingInfoID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RacingInfoID);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (CarUUID != null && __isset.carUUID) {
        field.Name = "carUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUUID);
        oprot.WriteFieldEnd();
      }
      // CarId, field 5, is separate from CarUUID, field 4. Each has its own flag, and either one
      // can be sent without the other.
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      // Score is guarded only by its flag. A request that never assigns Score omits field 6, while
      // a Score of 0 assigned explicitly sends 0.
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field regardless of its flag. Unset ints appear as 0, and unset or null strings
    /// show nothing after their label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqJoinRank(");
      __sb.Append("RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",RacingInfoID: ");
      __sb.Append(RacingInfoID);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",CarUUID: ");
      __sb.Append(CarUUID);
      __sb.Append(",CarId: ");
      __sb.Append(CarId);
      __sb.Append(",Score: ");
      __sb.Append(Score);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
