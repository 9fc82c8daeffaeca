/*
 * Carries a reply made of a training race's details, an award and a level-up result, each a nested
 * Thrift struct, and moves it across a TProtocol. Assigning through a property raises its __isset
 * flag. Write sends only members that are both flagged and non-null, and Read fills members by
 * creating each nested struct and delegating to its Read. ToString lists all three, with <null>
 * for absent ones.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace  Lantevan.Jallabex.Protocol.RaceTraining
{
  /// <summary>
  /// 训练赛获奖结果
  /// </summary>
  [Serializable]
  public class ResponseNextTrainingRace : TBase
  {
    private TrainingRaceDetail _race;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _award;
    private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;
    /// <summary>
    /// All flags are false in a new object. Only the setters raise them, and nothing in this class
    /// lowers them again.
    /// </summary>
    public ResponseNextTrainingRace.Isset __isset;

    public TrainingRaceDetail Race
    {
      get => this._race;
      set
      {
        this.__isset.race = true;
        this._race = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PVPAward Award
    {
      get => this._award;
      set
      {
        this.__isset.award = true;
        this._award = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUpResult
    {
      get => this._lvUpResult;
      set
      {
        this.__isset.lvUpResult = true;
        this._lvUpResult = value;
      }
    }

    /// <summary>
    /// Loops over field headers until Stop. IDs 1 to 3 are taken only when their type is Struct;
    /// anything else, including unknown IDs, is skipped so that reading stays aligned. Members not
    /// present in the stream are left untouched.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type != TType.Stop)
        {
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.Struct)
              {
                // Replaces any earlier Race with a new instance, which then consumes its own
                // fields and Stop marker.
                this.Race = new TrainingRaceDetail();
                this.Race.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 2:
              if (field.Type == TType.Struct)
              {
                this.Award = new Lantevan.JallaBex.Protocol.Common.PVPAward();
                this.Award.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 3:
              if (field.Type == TType.Struct)
              {
                this.LvUpResult = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
                this.LvUpResult.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            // A field this struct does not know is skipped whole, not stopped at, so its bytes do
            // not leak into the next header.
            default:
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits race, award and lvUpResult as IDs 1, 2 and 3. A member that is flagged but null is
    /// omitted, as is one that is set but unflagged. The closing Stop is always written, even when
    /// no member is.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structure1 = new TStruct("ResponseNextTrainingRace");
      oprot.WriteStructBegin(structure1);
      TField tfield = new TField();
      if (this.Race != null && this.__isset.race)
      {
        tfield.Name = "race";
        tfield.Type = TType.Struct;
        tfield.ID = 1;
        oprot.WriteFieldBegin(tfield);
        this.Race.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.Award != null && this.__isset.award)
      {
        tfield.Name = "award";
        tfield.Type = TType.Struct;
        tfield.ID = 2;
        oprot.WriteFieldBegin(tfield);
        this.Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.LvUpResult != null && this.__isset.lvUpResult)
      {
        tfield.Name = "lvUpResult";
        tfield.Type = TType.Struct;
        tfield.ID = 3;
        oprot.WriteFieldBegin(tfield);
        this.LvUpResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Safe on any mix of null members: each prints its own ToString or &lt;null&gt;, for example
    /// "ResponseNextTrainingRace(Race: &lt;null&gt;,Award: ...".
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ResponseNextTrainingRace(");
      stringBuilder.Append("Race: ");
      string raceText;
      if (this.Race != null)
        raceText = this.Race.ToString();
      else
        raceText = "<null>";
      stringBuilder.Append(raceText);
      stringBuilder.Append(",Award: ");
      string awardText;
      if (this.Award != null)
        awardText = this.Award.ToString();
      else
        awardText = "<null>";
      stringBuilder.Append(awardText);
      stringBuilder.Append(",LvUpResult: ");
      string lvUpResultText;
      if (this.LvUpResult != null)
        lvUpResultText = this.LvUpResult.ToString();
      else
        lvUpResultText = "<null>";
      stringBuilder.Append(lvUpResultText);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    [Serializable]
    public struct Isset
    {
      public bool race;
      public bool award;
      public bool lvUpResult;
    }
  }
}
