/*
 * Carries a reply made of the next training level, an award and a level-up result, each a nested
 * Thrift struct, and serializes it over a TProtocol. Each setter raises the matching __isset flag.
 * Write sends a member only when its flag is set and it is non-null, and Read rebuilds each member
 * through that member's own Read. ToString shows all three and prints <null> for any that is
 * missing.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace  Lantevan.Jallabex.Protocol.RaceTraining
{
  /// <summary>
  /// 下一步训练任务结果
  /// </summary>
  [Serializable]
  public class ResponseNextTrainignLevel : TBase
  {
    private TrainingLevel _level;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _award;
    private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;
    /// <summary>
    /// Flags start false and record which members were assigned. Assigning null still raises a
    /// flag, and Write then still skips that member.
    /// </summary>
    public ResponseNextTrainignLevel.Isset __isset;

    public TrainingLevel Level
    {
      get => this._level;
      set
      {
        this.__isset.level = true;
        this._level = value;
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
    /// Reads until Stop. Every known ID must arrive as a Struct, otherwise its value is skipped.
    /// Each accepted field gets a new nested instance. Fields absent from the stream keep their
    /// earlier values, because nothing is cleared first.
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
                // The new instance is assigned before it is filled, so the flag is raised even if
                // the nested Read then throws partway.
                this.Level = new TrainingLevel();
                this.Level.Read(iprot);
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
            // Unknown IDs are skipped whole, so the next field header is read at the right
            // position.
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
    /// Writes level, award and lvUpResult as IDs 1, 2 and 3 in that order, each guarded by a null
    /// check and its flag, then the Stop marker that ends the reader's loop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structure1 = new TStruct("ResponseNextTrainignLevel");
      oprot.WriteStructBegin(structure1);
      TField tfield = new TField();
      if (this.Level != null && this.__isset.level)
      {
        tfield.Name = "level";
        tfield.Type = TType.Struct;
        tfield.ID = 1;
        oprot.WriteFieldBegin(tfield);
        this.Level.Write(oprot);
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
    /// Null members print as &lt;null&gt; instead of throwing, so a partly filled reply can still
    /// be logged.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("ResponseNextTrainignLevel(");
      stringBuilder.Append("Level: ");
      string levelText;
      if (this.Level != null)
        levelText = this.Level.ToString();
      else
        levelText = "<null>";
      stringBuilder.Append(levelText);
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

    /// <summary>
    /// Separate from the members' own flags. It only tells whether each member was assigned on this
    /// object.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool level;
      public bool award;
      public bool lvUpResult;
    }
  }
}
