/*
 * Records glory-challenge tier statistics as four 32-bit integers on Thrift field IDs 1 to 4:
 * challenge count, challenge wins, defence count and defence wins. Setters raise per-field __isset
 * flags. Write sends only flagged fields, and Read assigns through the setters, so a decoded
 * object shows which counts were present. The four counts are stored independently, and nothing
 * here relates a win count to its total.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class GCTierRecord : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Counts are signed 32-bit, so a negative value is accepted and written as is.
    /// </summary>
    private int _challengeCnt;
    /// <summary>
    /// Paired with ChallengeCnt by name only. For example, ChallengeCnt 10 and ChallengeWinCnt 7
    /// give a 70% challenge win rate, but any such ratio is computed outside this class.
    /// </summary>
    private int _challengeWinCnt;
    private int _defenceCnt;
    private int _defenceWinCnt;

    /// <summary>
    /// Flags stay true once set. Nothing in this class clears them, so only a new instance or
    /// direct assignment to __isset resets presence.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool challengeCnt;
      public bool challengeWinCnt;
      public bool defenceCnt;
      public bool defenceWinCnt;
    }

    public GCTierRecord() {
    }

    public int ChallengeCnt
    {
      get
      {
        return _challengeCnt;
      }
      set
      {
        __isset.challengeCnt = true;
        this._challengeCnt = value;
      }
    }

    public int ChallengeWinCnt
    {
      get
      {
        return _challengeWinCnt;
      }
      set
      {
        __isset.challengeWinCnt = true;
        this._challengeWinCnt = value;
      }
    }

    public int DefenceCnt
    {
      get
      {
        return _defenceCnt;
      }
      set
      {
        __isset.defenceCnt = true;
        this._defenceCnt = value;
      }
    }

    public int DefenceWinCnt
    {
      get
      {
        return _defenceWinCnt;
      }
      set
      {
        __isset.defenceWinCnt = true;
        this._defenceWinCnt = value;
      }
    }

    /// <summary>
    /// Each count is taken only when its wire type is I32. A count sent under another type is
    /// skipped, leaving that property and its flag unchanged.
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
              ChallengeCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ChallengeWinCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DefenceCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DefenceWinCnt = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GCTierRecord");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // These blocks fix the output order at IDs 1 through 4, whatever order the properties were
      // set in.
      if (__isset.challengeCnt) {
        field.Name = "challengeCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallengeCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeWinCnt) {
        field.Name = "challengeWinCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallengeWinCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.defenceCnt) {
        field.Name = "defenceCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefenceCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.defenceWinCnt) {
        field.Name = "defenceWinCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefenceWinCnt);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists all four counts, showing 0 for any that were never set.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GCTierRecord(");
      __sb.Append("ChallengeCnt: ");
      __sb.Append(ChallengeCnt);
      __sb.Append(",ChallengeWinCnt: ");
      __sb.Append(ChallengeWinCnt);
      __sb.Append(",DefenceCnt: ");
      __sb.Append(DefenceCnt);
      __sb.Append(",DefenceWinCnt: ");
      __sb.Append(DefenceWinCnt);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
