/*
 * Pairs two CarReplayData values, one for each user, as Thrift struct fields 1 and 2. Read builds
 * a fresh CarReplayData for each struct field it meets and lets that object decode its own nested
 * fields; Write delegates to the nested objects in the same way. A replay is written only when it
 * is both non-null and flagged in __isset, so assigning null through the setter raises the flag
 * but still leaves the field off the wire.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class Vs3SingleRace : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _user1Replay;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _user2Replay;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool user1Replay;
      public bool user2Replay;
    }

    public Vs3SingleRace() {
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData User1Replay
    {
      get
      {
        return _user1Replay;
      }
      set
      {
        __isset.user1Replay = true;
        this._user1Replay = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData User2Replay
    {
      get
      {
        return _user2Replay;
      }
      set
      {
        __isset.user2Replay = true;
        this._user2Replay = value;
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
              // A new instance is created on every occurrence, so a repeated field ID 1 replaces
              // the earlier replay rather than merging into it.
              User1Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              // The nested Read consumes the inner struct through its own stop marker, leaving the
              // stream positioned at the next field of this struct.
              User1Replay.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              User2Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              User2Replay.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Vs3SingleRace");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed: with the flag alone, a null set through the setter would reach
      // User1Replay.Write and throw a NullReferenceException.
      if (User1Replay != null && __isset.user1Replay) {
        field.Name = "user1Replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        User1Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The same rule applies to field 2. The two fields are independent, so either replay can be
      // absent while the other is written.
      if (User2Replay != null && __isset.user2Replay) {
        field.Name = "user2Replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        User2Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Vs3SingleRace(");
      __sb.Append("User1Replay: ");
      // A null replay prints as <null> instead of throwing.
      __sb.Append(User1Replay== null ? "<null>" : User1Replay.ToString());
      __sb.Append(",User2Replay: ");
      __sb.Append(User2Replay== null ? "<null>" : User2Replay.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
