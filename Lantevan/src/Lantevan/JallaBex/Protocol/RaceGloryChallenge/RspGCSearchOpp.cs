/*
 * Carries an integer CurrentDollar plus a GCAwardPair, a GloryChallenger named Challengee and a
 * CarReplayData as Thrift fields 1 to 4. Each setter raises its flag in __isset; Write sends
 * struct fields only when flagged and non-null and the integer whenever flagged, always in
 * ascending ID order. Read loops over incoming field headers until the stop marker, checks each
 * wire type against the expected one, builds new nested objects for struct fields and skips
 * anything unexpected.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class RspGCSearchOpp : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Defaults to 0 until set; the flag, not the value, decides whether it is sent.
    /// </summary>
    private int _currentDollar;
    private GCAwardPair _awardPair;
    private GloryChallenger _challengee;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _oppReplayData;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentDollar;
      public bool awardPair;
      public bool challengee;
      public bool oppReplayData;
    }

    public RspGCSearchOpp() {
    }

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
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

    public GloryChallenger Challengee
    {
      get
      {
        return _challengee;
      }
      set
      {
        __isset.challengee = true;
        this._challengee = value;
      }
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Field order in the stream is free; a duplicate ID overwrites the earlier value, and
      // properties absent from the stream keep their prior values because nothing is cleared
      // first.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Only an I32 field 1 is accepted; for example a field 1 sent as a string is skipped
            // and CurrentDollar keeps its old value and flag.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AwardPair = new GCAwardPair();
              AwardPair.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Challengee is created fresh and then reads its own contents from the stream.
              Challengee = new GloryChallenger();
              Challengee.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              OppReplayData = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              OppReplayData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped by their declared type so the rest of the struct still
            // decodes.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGCSearchOpp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // No null check applies to an int: once set, even to 0 or a negative number, CurrentDollar
      // is written.
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (AwardPair != null && __isset.awardPair) {
        field.Name = "awardPair";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        AwardPair.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Challengee != null && __isset.challengee) {
        field.Name = "challengee";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Challengee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OppReplayData != null && __isset.oppReplayData) {
        field.Name = "oppReplayData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        OppReplayData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGCSearchOpp(");
      __sb.Append("CurrentDollar: ");
      // CurrentDollar prints its value even when unset, showing 0 in that case.
      __sb.Append(CurrentDollar);
      __sb.Append(",AwardPair: ");
      __sb.Append(AwardPair== null ? "<null>" : AwardPair.ToString());
      __sb.Append(",Challengee: ");
      __sb.Append(Challengee== null ? "<null>" : Challengee.ToString());
      __sb.Append(",OppReplayData: ");
      __sb.Append(OppReplayData== null ? "<null>" : OppReplayData.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
