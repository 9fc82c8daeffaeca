/*
 * Holds a list of single-race replays plus two user records, one under the attacker field and one
 * under the defender field, and moves them to and from a Thrift protocol stream. Property setters
 * raise flags in __isset, and Write sends a field only when its flag is set and its value is
 * non-null. Read fills fields by ID until a Stop marker, skipping unknown IDs and mismatched wire
 * types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceVs3
{
  [Serializable]
  public class RspVs3Replay : TBase
  {
    private List<Vs3SingleRace> _replays;
    private Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic _attacker;
    private Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic _defender;
    /// <summary>
    /// All flags start false, and assigning through a property raises its flag even for null.
    /// </summary>
    public RspVs3Replay.Isset __isset;

    public RspVs3Replay()
    {
    }

    public List<Vs3SingleRace> Replays
    {
      get
      {
        return this._replays;
      }
      set
      {
        this.__isset.replays = true;
        this._replays = value;
      }
    }

    public Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic Attacker
    {
      get
      {
        return this._attacker;
      }
      set
      {
        this.__isset.attacker = true;
        this._attacker = value;
      }
    }

    public Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic Defender
    {
      get
      {
        return this._defender;
      }
      set
      {
        this.__isset.defender = true;
        this._defender = value;
      }
    }

    /// <summary>
    /// Reads field 1 as a list of Vs3SingleRace structs and fields 2 and 3 as GCUserBasic structs.
    /// An ID that appears twice replaces the earlier value, and fields not present leave previous
    /// values in place.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type != TType.Stop)
        {
          switch (tfield.ID)
          {
            case 1:
              if (tfield.Type == TType.List)
              {
                this.Replays = new List<Vs3SingleRace>();
                TList tlist = iprot.ReadListBegin();
                for (int index = 0; index < tlist.Count; ++index)
                {
                  Vs3SingleRace vs3SingleRace1 = new Vs3SingleRace();
                  Vs3SingleRace vs3SingleRace2 = new Vs3SingleRace();
                  vs3SingleRace2.Read(iprot);
                  this.Replays.Add(vs3SingleRace2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 2:
              if (tfield.Type == TType.Struct)
              {
                // Attacker and Defender share a type and differ only in field ID, 2 versus 3, so
                // swapping the IDs on either side silently swaps the two records.
                this.Attacker = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic();
                this.Attacker.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 3:
              if (tfield.Type == TType.Struct)
              {
                this.Defender = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic();
                this.Defender.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            default:
              TProtocolUtil.Skip(iprot, tfield.Type);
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
    /// Writes replays, attacker and defender in ID order, then the Stop field. Every element in
    /// Replays must be non-null, since Write is called on each.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RspVs3Replay");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.Replays != null && this.__isset.replays)
      {
        tfield.Name = "replays";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Struct, this.Replays.Count));
        using (List<Vs3SingleRace>.Enumerator enumerator = this.Replays.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Attacker != null && this.__isset.attacker)
      {
        tfield.Name = "attacker";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        this.Attacker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.Defender != null && this.__isset.defender)
      {
        tfield.Name = "defender";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        this.Defender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Replays is appended as an object and so shows its type name, not its races, while the two
    /// user records print &lt;null&gt; when absent.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RspVs3Replay(");
      stringBuilder.Append("Replays: ");
      stringBuilder.Append(this.Replays);
      stringBuilder.Append(",Attacker: ");
      stringBuilder.Append((object) (this.Attacker == null ? "<null>" : this.Attacker.ToString()));
      stringBuilder.Append(",Defender: ");
      stringBuilder.Append((object) (this.Defender == null ? "<null>" : this.Defender.ToString()));
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One flag per wire field; Write consults these together with the null checks.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool replays;
      public bool attacker;
      public bool defender;
    }
  }
}
