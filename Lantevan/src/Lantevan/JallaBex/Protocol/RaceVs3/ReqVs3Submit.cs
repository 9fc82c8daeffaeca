/*
 * Carries a replay struct as field 1 and two optional integers, OppUserId and OppWholeTime, as
 * fields 2 and 3, to and from a Thrift protocol. Read walks the incoming fields until the stop
 * marker. It dispatches on both ID and type, and hands nested replay decoding to
 * CarReplayData.Read. Write emits the flagged fields in ascending ID order. The replay field also
 * has to be non-null. Every property setter raises its presence flag, and the flags are what Write
 * consults.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqVs3Submit : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _replay;
    private int _oppUserId;
    private int _oppWholeTime;

    /// <summary>
    /// One presence flag per field. All start false on a new instance.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool replay;
      public bool oppUserId;
      public bool oppWholeTime;
    }

    public ReqVs3Submit() {
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData Replay
    {
      get
      {
        return _replay;
      }
      set
      {
        // The flag is raised even when null is assigned. Write still leaves the field out because
        // of its separate null check.
        __isset.replay = true;
        this._replay = value;
      }
    }

    public int OppUserId
    {
      get
      {
        return _oppUserId;
      }
      set
      {
        __isset.oppUserId = true;
        this._oppUserId = value;
      }
    }

    public int OppWholeTime
    {
      get
      {
        return _oppWholeTime;
      }
      set
      {
        __isset.oppWholeTime = true;
        this._oppWholeTime = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read does not clear earlier state. A field missing from the stream keeps its prior value
      // and flag.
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
              // Each field 1 builds a fresh CarReplayData, so a repeated field 1 replaces the
              // earlier replay instead of merging into it. Assigning through the property sets the
              // flag before the nested Read fills the object.
              Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              Replay.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppUserId = iprot.ReadI32();
            } else { 
              // An ID 2 field carrying a non-I32 type is skipped, leaving OppUserId untouched.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppWholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs, for example 4, are skipped by type, including any nested content.
            // Messages with extra fields therefore still decode.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqVs3Submit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions are needed. The flag can be true while Replay is null, and calling Write
      // on null would throw.
      if (Replay != null && __isset.replay) {
        field.Name = "replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppUserId) {
        field.Name = "oppUserId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppUserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppWholeTime) {
        field.Name = "oppWholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppWholeTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqVs3Submit(");
      __sb.Append("Replay: ");
      // Replay is the only member that can be null here, so it alone gets a placeholder.
      __sb.Append(Replay== null ? "<null>" : Replay.ToString());
      __sb.Append(",OppUserId: ");
      __sb.Append(OppUserId);
      __sb.Append(",OppWholeTime: ");
      __sb.Append(OppWholeTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
