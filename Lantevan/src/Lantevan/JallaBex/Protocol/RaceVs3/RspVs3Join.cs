/*
 * Holds eleven fields (car, opponent and history lists, rank and score numbers, award data, two
 * tool maps and a remaining-seconds count) and moves them to and from a Thrift protocol stream.
 * Each property setter also raises a matching flag in the public __isset struct. Write emits a
 * field only when its flag is raised and, for reference fields, its value is non-null, so a value
 * left at its default is never sent unless it was assigned through its property. Read walks the
 * incoming field headers until a Stop marker and dispatches on field IDs 1 to 11. It builds fresh
 * lists, maps and nested structs through their own Read methods and skips any field with an
 * unknown ID or an unexpected wire type. ToString gives a one-line text dump.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceVs3
{
  /// <summary>
  /// Each of the eleven fields maps to one Thrift field ID from 1 to 11, and Read and Write must
  /// agree on every ID and wire type; changing either on one side alone breaks round-tripping with
  /// the other end.
  /// </summary>
  [Serializable]
  public class RspVs3Join : TBase
  {
    private List<Lantevan.Jallabex.Protocol.RaceBasic.CarInfo> _carList;
    private List<VsUserBean> _oppUserList;
    private List<Vs3HistoryBean> _historyList;
    private int _myRank;
    private int _myScore;
    private int _nextScore;
    private Lantevan.JallaBex.Protocol.Common.Award _nextScoreAward;
    private List<Lantevan.JallaBex.Protocol.Common.LeagueAward> _rank1Award;
    private Dictionary<Vs3ToolType, List<Vs3ToolInfo>> _toolList;
    private Dictionary<Vs3ToolType, UserTool> _userTools;
    private int _secondRemain;
    /// <summary>
    /// Per-field presence flags that all start false, so a fresh instance writes only the Stop
    /// marker. Because this is a public field, a caller can clear a flag to keep a field out of
    /// Write without touching its value.
    /// </summary>
    public RspVs3Join.Isset __isset;

    public RspVs3Join()
    {
    }

    public List<Lantevan.Jallabex.Protocol.RaceBasic.CarInfo> CarList
    {
      get
      {
        return this._carList;
      }
      // Assigning raises the presence flag even when the value is null; Write still leaves the
      // field out in that case because it also checks for null.
      set
      {
        this.__isset.carList = true;
        this._carList = value;
      }
    }

    public List<VsUserBean> OppUserList
    {
      get
      {
        return this._oppUserList;
      }
      set
      {
        this.__isset.oppUserList = true;
        this._oppUserList = value;
      }
    }

    public List<Vs3HistoryBean> HistoryList
    {
      get
      {
        return this._historyList;
      }
      set
      {
        this.__isset.historyList = true;
        this._historyList = value;
      }
    }

    /// <summary>
    /// For the int fields the flag is the only thing Write checks, so assigning 0 sends an explicit
    /// 0 while never assigning sends nothing.
    /// </summary>
    public int MyRank
    {
      get
      {
        return this._myRank;
      }
      set
      {
        this.__isset.myRank = true;
        this._myRank = value;
      }
    }

    public int MyScore
    {
      get
      {
        return this._myScore;
      }
      set
      {
        this.__isset.myScore = true;
        this._myScore = value;
      }
    }

    public int NextScore
    {
      get
      {
        return this._nextScore;
      }
      set
      {
        this.__isset.nextScore = true;
        this._nextScore = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.Award NextScoreAward
    {
      get
      {
        return this._nextScoreAward;
      }
      set
      {
        this.__isset.nextScoreAward = true;
        this._nextScoreAward = value;
      }
    }

    public List<Lantevan.JallaBex.Protocol.Common.LeagueAward> Rank1Award
    {
      get
      {
        return this._rank1Award;
      }
      set
      {
        this.__isset.rank1Award = true;
        this._rank1Award = value;
      }
    }

    /// <summary>
    /// Maps each tool type to its list of tool entries; on the wire this is a map of I32 keys to
    /// lists of structs.
    /// </summary>
    public Dictionary<Vs3ToolType, List<Vs3ToolInfo>> ToolList
    {
      get
      {
        return this._toolList;
      }
      set
      {
        this.__isset.toolList = true;
        this._toolList = value;
      }
    }

    public Dictionary<Vs3ToolType, UserTool> UserTools
    {
      get
      {
        return this._userTools;
      }
      set
      {
        this.__isset.userTools = true;
        this._userTools = value;
      }
    }

    public int SecondRemain
    {
      get
      {
        return this._secondRemain;
      }
      set
      {
        this.__isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    /// <summary>
    /// Fills this instance from iprot by looping over field headers until a Stop field, matching
    /// each by ID and wire type, and handing everything else to TProtocolUtil.Skip so extra fields
    /// do not derail the stream. Fields absent from the input keep whatever value and flag this
    /// instance already had, so a reused instance can carry over values from an earlier message.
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
              // A matching ID with the wrong wire type is skipped rather than read, which leaves
              // CarList and its flag as they were.
              if (tfield.Type == TType.List)
              {
                // The list is replaced through the property, which raises the flag, before any
                // elements are read. If the same ID appears twice in one message, the later list
                // replaces the earlier one.
                this.CarList = new List<Lantevan.Jallabex.Protocol.RaceBasic.CarInfo>();
                TList tlist = iprot.ReadListBegin();
                // The element count comes from the list header, and each element is a nested
                // struct read in turn by its own Read.
                for (int index = 0; index < tlist.Count; ++index)
                {
                  Lantevan.Jallabex.Protocol.RaceBasic.CarInfo carInfo1 = new Lantevan.Jallabex.Protocol.RaceBasic.CarInfo();
                  Lantevan.Jallabex.Protocol.RaceBasic.CarInfo carInfo2 = new Lantevan.Jallabex.Protocol.RaceBasic.CarInfo();
                  carInfo2.Read(iprot);
                  this.CarList.Add(carInfo2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 2:
              if (tfield.Type == TType.List)
              {
                this.OppUserList = new List<VsUserBean>();
                TList tlist = iprot.ReadListBegin();
                for (int index = 0; index < tlist.Count; ++index)
                {
                  VsUserBean vsUserBean1 = new VsUserBean();
                  VsUserBean vsUserBean2 = new VsUserBean();
                  vsUserBean2.Read(iprot);
                  this.OppUserList.Add(vsUserBean2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 3:
              if (tfield.Type == TType.List)
              {
                this.HistoryList = new List<Vs3HistoryBean>();
                TList tlist = iprot.ReadListBegin();
                for (int index = 0; index < tlist.Count; ++index)
                {
                  Vs3HistoryBean vs3HistoryBean1 = new Vs3HistoryBean();
                  Vs3HistoryBean vs3HistoryBean2 = new Vs3HistoryBean();
                  vs3HistoryBean2.Read(iprot);
                  this.HistoryList.Add(vs3HistoryBean2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 4:
              if (tfield.Type == TType.I32)
              {
                this.MyRank = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 5:
              if (tfield.Type == TType.I32)
              {
                this.MyScore = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 6:
              if (tfield.Type == TType.I32)
              {
                this.NextScore = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 7:
              if (tfield.Type == TType.Struct)
              {
                // A new Award object is created and then filled, so a previous NextScoreAward is
                // discarded rather than merged into.
                this.NextScoreAward = new Lantevan.JallaBex.Protocol.Common.Award();
                this.NextScoreAward.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 8:
              if (tfield.Type == TType.List)
              {
                this.Rank1Award = new List<Lantevan.JallaBex.Protocol.Common.LeagueAward>();
                TList tlist = iprot.ReadListBegin();
                for (int index = 0; index < tlist.Count; ++index)
                {
                  Lantevan.JallaBex.Protocol.Common.LeagueAward leagueAward1 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                  Lantevan.JallaBex.Protocol.Common.LeagueAward leagueAward2 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                  leagueAward2.Read(iprot);
                  this.Rank1Award.Add(leagueAward2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 9:
              if (tfield.Type == TType.Map)
              {
                this.ToolList = new Dictionary<Vs3ToolType, List<Vs3ToolInfo>>();
                TMap tmap = iprot.ReadMapBegin();
                for (int index1 = 0; index1 < tmap.Count; ++index1)
                {
                  // Map keys arrive as I32 and are cast straight to Vs3ToolType. The cast does not
                  // check that the number is a defined enum member, so unknown numbers are kept as
                  // keys.
                  Vs3ToolType key = (Vs3ToolType) iprot.ReadI32();
                  // Each map value is a complete list with its own header and end marker, read
                  // fully before the next key.
                  List<Vs3ToolInfo> vs3ToolInfoList1 = new List<Vs3ToolInfo>();
                  TList tlist = iprot.ReadListBegin();
                  for (int index2 = 0; index2 < tlist.Count; ++index2)
                  {
                    Vs3ToolInfo vs3ToolInfo1 = new Vs3ToolInfo();
                    Vs3ToolInfo vs3ToolInfo2 = new Vs3ToolInfo();
                    vs3ToolInfo2.Read(iprot);
                    vs3ToolInfoList1.Add(vs3ToolInfo2);
                  }
                  iprot.ReadListEnd();
                  // Indexer assignment means a key repeated in the stream keeps only its last
                  // list, instead of throwing as Dictionary.Add would.
                  this.ToolList[key] = vs3ToolInfoList1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 10:
              if (tfield.Type == TType.Map)
              {
                this.UserTools = new Dictionary<Vs3ToolType, UserTool>();
                TMap tmap = iprot.ReadMapBegin();
                for (int index = 0; index < tmap.Count; ++index)
                {
                  Vs3ToolType key = (Vs3ToolType) iprot.ReadI32();
                  UserTool userTool = new UserTool();
                  userTool.Read(iprot);
                  // The same last-wins rule for repeated keys applies here as in field 9.
                  this.UserTools[key] = userTool;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            case 11:
              if (tfield.Type == TType.I32)
              {
                this.SecondRemain = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            // Unknown field IDs are skipped by wire type, so a stream carrying extra fields can
            // still be read.
            default:
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
          }
          // ReadFieldEnd runs after every field, whether it was read or skipped, to keep the
          // protocol's field framing balanced.
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order from 1 to 11, each only when its presence flag is set and, for
    /// lists, maps and structs, when the value is also non-null. It closes with the Stop field that
    /// Read relies on to end its loop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RspVs3Join");
      oprot.WriteStructBegin(tstruct);
      // A single TField is reused, and its Name, Type and ID are overwritten before each
      // WriteFieldBegin, so all three must be set for any field added here.
      TField tfield = new TField();
      if (this.CarList != null && this.__isset.carList)
      {
        tfield.Name = "carList";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        // The header carries Count taken before enumeration, so the list must not change while it
        // is being written, and every element must be non-null because Write is called on each
        // one.
        oprot.WriteListBegin(new TList(TType.Struct, this.CarList.Count));
        using (List<Lantevan.Jallabex.Protocol.RaceBasic.CarInfo>.Enumerator enumerator = this.CarList.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.OppUserList != null && this.__isset.oppUserList)
      {
        tfield.Name = "oppUserList";
        tfield.Type = TType.List;
        tfield.ID = (short) 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Struct, this.OppUserList.Count));
        using (List<VsUserBean>.Enumerator enumerator = this.OppUserList.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.HistoryList != null && this.__isset.historyList)
      {
        tfield.Name = "historyList";
        tfield.Type = TType.List;
        tfield.ID = (short) 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Struct, this.HistoryList.Count));
        using (List<Vs3HistoryBean>.Enumerator enumerator = this.HistoryList.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.__isset.myRank)
      {
        tfield.Name = "myRank";
        tfield.Type = TType.I32;
        tfield.ID = (short) 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.MyRank);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.myScore)
      {
        tfield.Name = "myScore";
        tfield.Type = TType.I32;
        tfield.ID = (short) 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.MyScore);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.nextScore)
      {
        tfield.Name = "nextScore";
        tfield.Type = TType.I32;
        tfield.ID = (short) 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.NextScore);
        oprot.WriteFieldEnd();
      }
      if (this.NextScoreAward != null && this.__isset.nextScoreAward)
      {
        tfield.Name = "nextScoreAward";
        tfield.Type = TType.Struct;
        tfield.ID = (short) 7;
        oprot.WriteFieldBegin(tfield);
        this.NextScoreAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.Rank1Award != null && this.__isset.rank1Award)
      {
        tfield.Name = "rank1Award";
        tfield.Type = TType.List;
        tfield.ID = (short) 8;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Struct, this.Rank1Award.Count));
        using (List<Lantevan.JallaBex.Protocol.Common.LeagueAward>.Enumerator enumerator = this.Rank1Award.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.ToolList != null && this.__isset.toolList)
      {
        tfield.Name = "toolList";
        tfield.Type = TType.Map;
        tfield.ID = (short) 9;
        oprot.WriteFieldBegin(tfield);
        // The map header declares I32 keys, list values and the entry count. Example: with two
        // tool types where the first holds three entries, the output is a header with count 2,
        // then the first key, a list header of 3 structs, three structs, a list end, then the
        // second key with its list.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.List, this.ToolList.Count));
        // Keys come out in the Dictionary's enumeration order, which is not guaranteed to be
        // sorted.
        using (Dictionary<Vs3ToolType, List<Vs3ToolInfo>>.KeyCollection.Enumerator enumerator = this.ToolList.Keys.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            Vs3ToolType current = enumerator.Current;
            oprot.WriteI32((int) current);
            // Each value list is looked up by key twice, once for its count and once for its
            // elements, so every value must be a non-null list.
            oprot.WriteListBegin(new TList(TType.Struct, this.ToolList[current].Count));
            using (List<Vs3ToolInfo>.Enumerator enumerator2 = this.ToolList[current].GetEnumerator())
            {
              while (enumerator2.MoveNext())
                enumerator2.Current.Write(oprot);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.UserTools != null && this.__isset.userTools)
      {
        tfield.Name = "userTools";
        tfield.Type = TType.Map;
        tfield.ID = (short) 10;
        oprot.WriteFieldBegin(tfield);
        // The map header declares I32 keys and struct values, and each UserTool is written
        // straight after its key.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.UserTools.Count));
        using (Dictionary<Vs3ToolType, UserTool>.KeyCollection.Enumerator enumerator = this.UserTools.Keys.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            Vs3ToolType current = enumerator.Current;
            oprot.WriteI32((int) current);
            this.UserTools[current].Write(oprot);
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.__isset.secondRemain)
      {
        tfield.Name = "secondRemain";
        tfield.Type = TType.I32;
        tfield.ID = (short) 11;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.SecondRemain);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends a reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump. Lists and dictionaries are appended as objects, so they print their
    /// type name rather than their contents, and a null collection prints nothing after its label.
    /// Only NextScoreAward shows &lt;null&gt; when absent, and the int fields print even when their
    /// flag is unset.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RspVs3Join(");
      stringBuilder.Append("CarList: ");
      stringBuilder.Append(this.CarList);
      stringBuilder.Append(",OppUserList: ");
      stringBuilder.Append(this.OppUserList);
      stringBuilder.Append(",HistoryList: ");
      stringBuilder.Append(this.HistoryList);
      stringBuilder.Append(",MyRank: ");
      stringBuilder.Append(this.MyRank);
      stringBuilder.Append(",MyScore: ");
      stringBuilder.Append(this.MyScore);
      stringBuilder.Append(",NextScore: ");
      stringBuilder.Append(this.NextScore);
      stringBuilder.Append(",NextScoreAward: ");
      stringBuilder.Append((object) (this.NextScoreAward == null ? "<null>" : this.NextScoreAward.ToString()));
      stringBuilder.Append(",Rank1Award: ");
      stringBuilder.Append(this.Rank1Award);
      stringBuilder.Append(",ToolList: ");
      stringBuilder.Append(this.ToolList);
      stringBuilder.Append(",UserTools: ");
      stringBuilder.Append(this.UserTools);
      stringBuilder.Append(",SecondRemain: ");
      stringBuilder.Append(this.SecondRemain);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One bool per wire field, named after it. Adding a field needs a flag here, a setter that
    /// raises it, and matching cases in Read and Write.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool carList;
      public bool oppUserList;
      public bool historyList;
      public bool myRank;
      public bool myScore;
      public bool nextScore;
      public bool nextScoreAward;
      public bool rank1Award;
      public bool toolList;
      public bool userTools;
      public bool secondRemain;
    }
  }
}
