/*
 * Holds a result submission made of a racing UUID, a user number, a replay id string, a one-byte
 * position and a nested replay struct, and moves it to and from Thrift form. The setters flag
 * presence. Write emits the flagged fields by id 1 to 5, skips null reference fields, and hands
 * the nested replay to its own Write. Read walks the fields until Stop and delegates field 5 to a
 * new replay object's Read, so the nested struct is consumed before the next field header.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class RequestSubmitEliminationResult : Thrift.Protocol.TBase
  {
    private string _racingUuid;
    private int _userId;
    private string _replayId;
    private byte _pos;
    /// <summary>
    /// The nested struct's own Read and Write define its encoding; this class only places it under
    /// id 5.
    /// </summary>
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _replay;
    
    /// <summary>
    /// The setters turn these flags on and Write consults them together with null checks for the
    /// three reference fields.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool userId;
      public bool replayId;
      public bool pos;
      public bool replay;
    }
    
    public RequestSubmitEliminationResult() {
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
    
    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }
    
    public string ReplayId {
      get {
        return _replayId;
      }
      set {
        __isset.replayId = true;
        this._replayId = value;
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
    
    public Lantevan.Jallabex.Protocol.Race.CarReplayData Replay {
      get {
        return _replay;
      }
      set {
        __isset.replay = true;
        this._replay = value;
      }
    }
    
    /// <summary>
    /// Nothing is reset beforehand, so fields the message omits keep their previous values and
    /// flags.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              // RacingUuid and ReplayId are both strings, so only ids 1 and 3 keep them apart on
              // the wire.
              ReplayId = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Pos = iprot.ReadByte();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new object is created each time field 5 appears, so an earlier Replay is
              // replaced rather than merged. Its Read has to finish exactly at the end of the
              // nested struct for the ReadFieldEnd below to line up.
              Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              Replay.Read(iprot);
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, including any nested structs or collections they carry.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestSubmitEliminationResult");
      oprot.WriteStructBegin(struc);
      // The single TField object is reused, which is why each block resets Name, Type and ID.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (ReplayId != null && __isset.replayId) {
        field.Name = "replayId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReplayId);
        oprot.WriteFieldEnd();
      }
      // A flagged Pos is written even when it is 0.
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Pos);
        oprot.WriteFieldEnd();
      }
      // A flagged but null Replay is left out. Otherwise the nested value is written between this
      // field's begin and end calls.
      if (Replay != null && __isset.replay) {
        field.Name = "replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes this outer struct after any nested one.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Values are printed regardless of the flags. Replay is the only field tested for null, and it
    /// prints "&lt;null&gt;" when absent.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestSubmitEliminationResult(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",ReplayId: ");
      __sb.Append(ReplayId);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",Replay: ");
      __sb.Append(Replay == null ? "<null>" : Replay.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
