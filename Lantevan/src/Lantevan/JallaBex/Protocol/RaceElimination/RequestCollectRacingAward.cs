/*
 * Holds a request made of a user number, a racing UUID string, a one-byte position and a boolean,
 * and serializes it as a Thrift struct with field ids 1 to 4. The setters flag presence. Write
 * emits the flagged fields in id order and leaves out a null RacingUuid. Read walks the incoming
 * fields until Stop and assigns each one whose id and wire type match. A field missing from the
 * input is left untouched along with its flag.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class RequestCollectRacingAward : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The wire name "userID" is written with id 1, but Read keys only on the id, so the spelling
    /// of the name matters only for the written header.
    /// </summary>
    private int _userID;
    private string _racingUuid;
    /// <summary>
    /// A byte spans 0 to 255 and travels as a Thrift Byte field.
    /// </summary>
    private byte _pos;
    private bool _completeAdvertise;
    
    /// <summary>
    /// Presence flags that the setters turn on and that nothing here turns off. Write consults them
    /// so that a value type left at its default is not sent unless it was assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userID;
      public bool racingUuid;
      public bool pos;
      public bool completeAdvertise;
    }
    
    public RequestCollectRacingAward() {
    }
    
    public int UserID {
      get {
        return _userID;
      }
      set {
        __isset.userID = true;
        this._userID = value;
      }
    }
    
    public string RacingUuid {
      get {
        return _racingUuid;
      }
      set {
        __isset.racingUuid = true;
        this._racingUuid = value;
      }
    }
    
    public byte Pos {
      get {
        return _pos;
      }
      set {
        __isset.pos = true;
        this._pos = value;
      }
    }
    
    public bool CompleteAdvertise {
      get {
        return _completeAdvertise;
      }
      set {
        __isset.completeAdvertise = true;
        this._completeAdvertise = value;
      }
    }
    
    /// <summary>
    /// Nothing is reset before reading, so a reused instance keeps earlier values and flags for
    /// fields absent from this message. If a field repeats, its last value wins.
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
              UserID = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Position must arrive with the Byte wire type. For example, a sender that encodes it
            // as I32 under id 3 has it skipped, so Pos stays 0 and __isset.pos stays false.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Pos = iprot.ReadByte();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // The same strictness applies here: only a Bool under id 4 sets CompleteAdvertise.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              CompleteAdvertise = iprot.ReadBool();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a message that carries extra fields still reads.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCollectRacingAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userID) {
        field.Name = "userID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserID);
        oprot.WriteFieldEnd();
      }
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      // Value-type fields are written whenever flagged, so Pos 0 or CompleteAdvertise false still
      // go out once assigned. The receiver's flags can then tell "sent as zero/false" apart from
      // "not sent".
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Pos);
        oprot.WriteFieldEnd();
      }
      if (__isset.completeAdvertise) {
        field.Name = "completeAdvertise";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompleteAdvertise);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the field list; Read's loop exits on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints values without checking the flags, so an unset Pos shows as 0 and an unset
    /// CompleteAdvertise as False.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestCollectRacingAward(");
      __sb.Append("UserID: ");
      __sb.Append(UserID);
      __sb.Append(",RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",CompleteAdvertise: ");
      __sb.Append(CompleteAdvertise);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
