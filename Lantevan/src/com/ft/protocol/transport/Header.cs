/*
 * Thrift struct with five numeric fields: sequence (1, i32), session id (2, i64), user id (3,
 * i32), game id (4, i32) and service id (5, i16). All are value types, so Write decides each field
 * by its Isset flag alone. Read sets a flag only for a field whose ID and type both match. AppMsg
 * and the logon and logout messages each carry one as their field 1.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class Header : Thrift.Protocol.TBase
  {
    private int _sequence;
    private long _sessionID;
    private int _userId;
    private int _gameId;
    private short _serviceID;

    /// <summary>
    /// A property set to 0 through its setter is still written as 0. A property never set is
    /// omitted, and Read on a new Header then leaves it at 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool sequence;
      public bool sessionID;
      public bool userId;
      public bool gameId;
      public bool serviceID;
    }

    public Header() {
    }

    public int Sequence
    {
      get
      {
        return _sequence;
      }
      set
      {
        __isset.sequence = true;
        this._sequence = value;
      }
    }

    public long SessionID
    {
      get
      {
        return _sessionID;
      }
      set
      {
        __isset.sessionID = true;
        this._sessionID = value;
      }
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public int GameId
    {
      get
      {
        return _gameId;
      }
      set
      {
        __isset.gameId = true;
        this._gameId = value;
      }
    }

    public short ServiceID
    {
      get
      {
        return _serviceID;
      }
      set
      {
        __isset.serviceID = true;
        this._serviceID = value;
      }
    }

    /// <summary>
    /// Each field is checked for both ID and wire type. For example, field 2 sent as i32 instead of
    /// i64 is skipped, leaving SessionID at 0 and its flag false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          // Stop ends the struct. ReadStructEnd then closes it, so an enclosing struct's Read can
          // go on to its next field.
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Sequence = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              SessionID = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GameId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I16) {
              ServiceID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so extra fields in the input don't stop decoding.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Header");
      oprot.WriteStructBegin(struc);
      // One TField is reused across the five blocks, each overwriting its name, type and ID.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Fields go out in ID order 1 to 5, each only when its flag is set.
      if (__isset.sequence) {
        field.Name = "sequence";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Sequence);
        oprot.WriteFieldEnd();
      }
      if (__isset.sessionID) {
        field.Name = "sessionID";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SessionID);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.gameId) {
        field.Name = "gameId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GameId);
        oprot.WriteFieldEnd();
      }
      if (__isset.serviceID) {
        field.Name = "serviceID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ServiceID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all five values whether or not their flags are set, so unset fields show as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Header(");
      __sb.Append("Sequence: ");
      __sb.Append(Sequence);
      __sb.Append(",SessionID: ");
      __sb.Append(SessionID);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",GameId: ");
      __sb.Append(GameId);
      __sb.Append(",ServiceID: ");
      __sb.Append(ServiceID);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
