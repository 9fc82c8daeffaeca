/*
 * Pairs a training NPC with a race detail as a two-field Thrift struct. Setters raise __isset
 * flags. Write emits a member only if it is flagged and non-null. Read creates new nested
 * instances and lets each read its own fields, and ToString prints <null> for any absent member.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace  Lantevan.Jallabex.Protocol.RaceTraining
{
  [Serializable]
  public class TrainingLevel : TBase
  {
    private TrainingNPC _npc;
    private TrainingRaceDetail _race;
    public TrainingLevel.Isset __isset;

    public TrainingNPC Npc
    {
      get => this._npc;
      set
      {
        this.__isset.npc = true;
        this._npc = value;
      }
    }

    public TrainingRaceDetail Race
    {
      get => this._race;
      set
      {
        this.__isset.race = true;
        this._race = value;
      }
    }

    /// <summary>
    /// Accepts field 1 as the NPC and field 2 as the race, each only when typed Struct. Mismatched
    /// or unknown fields are skipped, and members missing from the stream keep their earlier
    /// values.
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
                this.Npc = new TrainingNPC();
                this.Npc.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 2:
              if (field.Type == TType.Struct)
              {
                this.Race = new TrainingRaceDetail();
                this.Race.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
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
    /// Writes npc as ID 1 and race as ID 2, each only when it is non-null and flagged, then the
    /// Stop marker. An empty TrainingLevel therefore encodes as just a struct with Stop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structure1 = new TStruct(nameof (TrainingLevel));
      oprot.WriteStructBegin(structure1);
      TField tfield = new TField();
      if (this.Npc != null && this.__isset.npc)
      {
        tfield.Name = "npc";
        tfield.Type = TType.Struct;
        tfield.ID = 1;
        oprot.WriteFieldBegin(tfield);
        this.Npc.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.Race != null && this.__isset.race)
      {
        tfield.Name = "race";
        tfield.Type = TType.Struct;
        tfield.ID = 2;
        oprot.WriteFieldBegin(tfield);
        this.Race.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Both members may be null here; they print as &lt;null&gt; rather than calling ToString on
    /// null.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("TrainingLevel(");
      stringBuilder.Append("Npc: ");
      string npcText;
      if (this.Npc != null)
        npcText = this.Npc.ToString();
      else
        npcText = "<null>";
      stringBuilder.Append(npcText);
      stringBuilder.Append(",Race: ");
      string raceText;
      if (this.Race != null)
        raceText = this.Race.ToString();
      else
        raceText = "<null>";
      stringBuilder.Append(raceText);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    [Serializable]
    public struct Isset
    {
      public bool npc;
      public bool race;
    }
  }
}
