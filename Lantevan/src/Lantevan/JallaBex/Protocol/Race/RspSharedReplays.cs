/*
 * Holds a response carrying up to two CarReplayData values, and converts it to and from a Thrift
 * protocol stream. Setters mark fields in __isset. Read builds each replay as a fresh object that
 * parses itself from the same stream. Write emits a replay only when it is marked and non-null.
 * ToString renders both replays, with "<null>" for a missing one.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class RspSharedReplays : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool replay1;
      public bool replay2;
    }

    private CarReplayData _replay1;
    private CarReplayData _replay2;
    public RspSharedReplays.Isset __isset;
    
    public RspSharedReplays() {
    }
    
    public CarReplayData Replay1 {
      get {
        return _replay1;
      }
      set {
        __isset.replay1 = true;
        this._replay1 = value;
      }
    }
    
    public CarReplayData Replay2 {
      get {
        return _replay2;
      }
      set {
        __isset.replay2 = true;
        this._replay2 = value;
      }
    }
    
    /// <summary>
    /// Ids 1 and 2 are accepted only as Struct. Other types and ids are skipped until Stop. Replays
    /// missing from the stream keep their earlier values and flags.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning the new object before it reads marks the flag even if its own Read then
              // fails partway.
              Replay1 = new CarReplayData();
              Replay1.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Replay2 = new CarReplayData();
              Replay2.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspSharedReplays");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, a response with only Replay2 set sends field 2 and Stop. The reader then
      // leaves Replay1 null.
      if (Replay1 != null && __isset.replay1) {
        field.Name = "replay1";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Replay1.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Replay2 != null && __isset.replay2) {
        field.Name = "replay2";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Replay2.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspSharedReplays(");
      __sb.Append("Replay1: ");
      // Delegates to CarReplayData.ToString when present, so the nested text sits inside these
      // parentheses.
      __sb.Append(Replay1 == null ? "<null>" : Replay1.ToString());
      __sb.Append(",Replay2: ");
      __sb.Append(Replay2 == null ? "<null>" : Replay2.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
