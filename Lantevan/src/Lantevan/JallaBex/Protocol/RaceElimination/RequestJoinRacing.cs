/*
 * Carries a join request made of a user number, a car UUID string, a one-byte level, an integer
 * racing info id and a racing UUID string, encoded as a Thrift struct with field ids 1 to 5. The
 * setters flag presence. Write emits each flagged field in id order and leaves out either string
 * when it is null. Read consumes fields in any order until Stop, assigning those whose id and wire
 * type match and skipping the rest. The two strings share a wire type, as do the two integers, so
 * only the id tells them apart. If a peer swapped ids between same-typed fields, the values would
 * be exchanged rather than skipped.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class RequestJoinRacing : Thrift.Protocol.TBase
  {
    private int _userId;
    /// <summary>
    /// Sent as id 2; the racing UUID below uses id 5 with the same String type.
    /// </summary>
    private string _carUUID;
    /// <summary>
    /// A byte spans 0 to 255 and must arrive as a Thrift Byte field to be read.
    /// </summary>
    private byte _level;
    /// <summary>
    /// A separate integer field, id 4, that is independent of the racing UUID string; either or
    /// both may be sent.
    /// </summary>
    private int _racingInfoID;
    private string _racingUUID;
    
    /// <summary>
    /// The setters turn these flags on and Write tests them. They stay on once set.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool carUUID;
      public bool level;
      public bool racingInfoID;
      public bool racingUUID;
    }
    
    public RequestJoinRacing() {
    }
    
    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }
    
    public string CarUUID {
      get {
        return _carUUID;
      }
      set {
        __isset.carUUID = true;
        this._carUUID = value;
      }
    }
    
    public byte Level {
      get {
        return _level;
      }
      set {
        __isset.level = true;
        this._level = value;
      }
    }
    
    public int RacingInfoID {
      get {
        return _racingInfoID;
      }
      set {
        __isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }
    
    public string RacingUUID {
      get {
        return _racingUUID;
      }
      set {
        __isset.racingUUID = true;
        this._racingUUID = value;
      }
    }
    
    /// <summary>
    /// Only fields present in the input are assigned. A reused instance keeps earlier values and
    /// flags for omitted fields.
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
              UserId = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUUID = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // For example, a level sent as I32 under id 3 does not match Byte, so it is skipped
            // and Level stays unflagged.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Level = iprot.ReadByte();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RacingInfoID = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids this class does not know are skipped instead of causing an error.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestJoinRacing");
      oprot.WriteStructBegin(struc);
      // One TField object is reused, so every block must set Name, Type and ID before
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // A flagged but null CarUUID is omitted; the same check guards RacingUUID at id 5.
      if (CarUUID != null && __isset.carUUID) {
        field.Name = "carUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Level);
        oprot.WriteFieldEnd();
      }
      // Only the flag is tested, so an assigned RacingInfoID of 0 is still written.
      if (__isset.racingInfoID) {
        field.Name = "racingInfoID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RacingInfoID);
        oprot.WriteFieldEnd();
      }
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      // The Stop marker tells the reader that the field list is finished.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints every value without consulting the flags, so unset numbers appear as 0 and null
    /// strings as nothing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestJoinRacing(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",CarUUID: ");
      __sb.Append(CarUUID);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",RacingInfoID: ");
      __sb.Append(RacingInfoID);
      __sb.Append(",RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
