/*
 * Holds the opponent's replay, a GloryChallenger and a GCAwardPair as struct fields 1, 2 and 3.
 * Setters mark each field in __isset; Write emits only marked, non-null fields in ID order,
 * leaving the bytes to each nested object's own Write. Read accepts fields in any order until the
 * stop marker, creating a new nested object for each struct-typed field and letting it read
 * itself; anything else is skipped.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class RspGCRevenge : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _oppReplayData;
    private GloryChallenger _challenger;
    private GCAwardPair _awardPair;

    /// <summary>
    /// A public struct field, so flags can be cleared directly to omit a field from Write while
    /// keeping the object in memory.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool oppReplayData;
      public bool challenger;
      public bool awardPair;
    }

    public RspGCRevenge() {
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData OppReplayData
    {
      get
      {
        return _oppReplayData;
      }
      set
      {
        __isset.oppReplayData = true;
        this._oppReplayData = value;
      }
    }

    public GloryChallenger Challenger
    {
      get
      {
        return _challenger;
      }
      set
      {
        __isset.challenger = true;
        this._challenger = value;
      }
    }

    public GCAwardPair AwardPair
    {
      get
      {
        return _awardPair;
      }
      set
      {
        __isset.awardPair = true;
        this._awardPair = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Read does not reset properties, so decoding into a reused instance leaves earlier values
      // in place for fields the stream does not carry.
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
              OppReplayData = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              OppReplayData.Read(iprot);
            } else { 
              // A field 1 sent with a non-struct type is skipped whole, so OppReplayData and its
              // flag stay unchanged.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh GloryChallenger is assigned before reading, so a repeated field 2 replaces
              // rather than merges the earlier one.
              Challenger = new GloryChallenger();
              Challenger.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AwardPair = new GCAwardPair();
              AwardPair.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGCRevenge");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed: the flag says the field was set, and the null test drops fields
      // set to null.
      if (OppReplayData != null && __isset.oppReplayData) {
        field.Name = "oppReplayData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OppReplayData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Challenger != null && __isset.challenger) {
        field.Name = "challenger";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Challenger.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AwardPair != null && __isset.awardPair) {
        field.Name = "awardPair";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        AwardPair.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGCRevenge(");
      __sb.Append("OppReplayData: ");
      // Null parts print as <null> instead of throwing.
      __sb.Append(OppReplayData== null ? "<null>" : OppReplayData.ToString());
      __sb.Append(",Challenger: ");
      __sb.Append(Challenger== null ? "<null>" : Challenger.ToString());
      __sb.Append(",AwardPair: ");
      __sb.Append(AwardPair== null ? "<null>" : AwardPair.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
