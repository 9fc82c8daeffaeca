/*
 * Pairs a guild's ID, point total and rank with award data and a nested GuildInfo snapshot,
 * encoded as Thrift fields 1 to 7. Field 4 maps integer keys to GuildMemberAwardBean values, field
 * 5 lists FriendInfo structs, field 6 is a LeagueAward and field 7 a full GuildInfo. Each nested
 * type is decoded by handing the stream to its Read and encoded by its Write. Setters mark
 * presence in __isset, and Write sends only flagged fields, with collections and structs also
 * required to be non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class GuildInfo4Sort : Thrift.Protocol.TBase
  {

    private int _guildID;

    private int _point;

    private int _rank;

    private System.Collections.Generic.Dictionary<int, GuildMemberAwardBean> _memberAwardMap;

    private System.Collections.Generic.List<FriendInfo> _topAwardInfo;

    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;

    private GuildInfo _guildInfoSnap;

    /// <summary>
    /// All seven flags start false. Read raises one only for a field it actually decodes with the
    /// expected type.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset
    {
      public bool guildID;
      public bool point;
      public bool rank;
      public bool memberAwardMap;
      public bool topAwardInfo;
      public bool award;
      public bool guildInfoSnap;
    }

    public GuildInfo4Sort() {
    }

    public int GuildID
    {
      get
      {
        return _guildID;
      }
      set
      {
        __isset.guildID = true;
        this._guildID = value;
      }
    }

    public int Point
    {
      get
      {
        return _point;
      }
      set
      {
        __isset.point = true;
        this._point = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    /// <summary>
    /// Stored by reference. Edits to the dictionary after assignment affect the next Write without
    /// touching the flag.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, GuildMemberAwardBean> MemberAwardMap
    {
      get
      {
        return _memberAwardMap;
      }
      set
      {
        __isset.memberAwardMap = true;
        this._memberAwardMap = value;
      }
    }

    public System.Collections.Generic.List<FriendInfo> TopAwardInfo
    {
      get
      {
        return _topAwardInfo;
      }
      set
      {
        __isset.topAwardInfo = true;
        this._topAwardInfo = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LeagueAward Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    /// <summary>
    /// A full GuildInfo nested as field 7, so its own presence flags decide which of its fields
    /// travel inside this struct.
    /// </summary>
    public GuildInfo GuildInfoSnap
    {
      get
      {
        return _guildInfoSnap;
      }
      set
      {
        __isset.guildInfoSnap = true;
        this._guildInfoSnap = value;
      }
    }

    /// <summary>
    /// Reads field headers until Stop and dispatches by ID. Unknown IDs and wrong wire types are
    /// skipped so the stream stays in step. Each collection case assigns a new collection, so
    /// reading into the same instance twice does not pile up entries.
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
              GuildID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Point = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // The map header gives the pair count. Each pair is read as an I32 key followed by
                // a GuildMemberAwardBean, the same order Write uses. Because entries are stored by
                // indexer, a repeated key keeps the last value: keys 5 and 5 with ranks 1 and 2
                // leave one entry with rank 2, so a header count of 2 yields 1 entry.
                MemberAwardMap = new System.Collections.Generic.Dictionary<int, GuildMemberAwardBean>();
                Thrift.Protocol.TMap _map62 = iprot.ReadMapBegin();
                for( int _i63 = 0; _i63 < _map62.Count; ++_i63)
                {
                  int _key64;
                  GuildMemberAwardBean _val65;
                  _key64 = iprot.ReadI32();
                  _val65 = new GuildMemberAwardBean();
                  _val65.Read(iprot);
                  MemberAwardMap[_key64] = _val65;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Elements are appended in stream order, so list order survives a read followed by
                // a write.
                TopAwardInfo = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list66 = iprot.ReadListBegin();
                for( int _i67 = 0; _i67 < _list66.Count; ++_i67)
                {
                  FriendInfo _elem68;
                  _elem68 = new FriendInfo();
                  _elem68 = new FriendInfo();
                  _elem68.Read(iprot);
                  TopAwardInfo.Add(_elem68);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The award is attached before its Read runs. A failure inside leaves a partly
              // filled award in place.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Uses GuildInfo.Read, so the snapshot is decoded with the same per-ID type checks
              // and skips.
              GuildInfoSnap = new GuildInfo();
              GuildInfoSnap.Read(iprot);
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

    /// <summary>
    /// Writes flagged fields 1 to 7 in order, then the Stop marker that ends Read's loop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GuildInfo4Sort");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.guildID) {
        field.Name = "guildID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildID);
        oprot.WriteFieldEnd();
      }
      if (__isset.point) {
        field.Name = "point";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Point);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (MemberAwardMap != null && __isset.memberAwardMap) {
        field.Name = "memberAwardMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, struct values and the current Count. The loop then
          // writes key followed by value in the dictionary's enumeration order, which Dictionary
          // does not promise to be sorted. Every value must be non-null, since its Write is called
          // directly, and the dictionary must not change during the loop.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, MemberAwardMap.Count));
          foreach (int _iter69 in MemberAwardMap.Keys)
          {
            oprot.WriteI32(_iter69);
            MemberAwardMap[_iter69].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TopAwardInfo != null && __isset.topAwardInfo) {
        field.Name = "topAwardInfo";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // Elements go out in list order, and none may be null.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TopAwardInfo.Count));
          foreach (FriendInfo _iter70 in TopAwardInfo)
          {
            _iter70.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildInfoSnap != null && __isset.guildInfoSnap) {
        field.Name = "guildInfoSnap";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        GuildInfoSnap.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The two collections are appended as objects, so only their type names appear and a null one
    /// adds no text. The two nested structs are null-checked and print "&lt;null&gt;" when absent.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GuildInfo4Sort(");
      __sb.Append("GuildID: ");
      __sb.Append(GuildID);
      __sb.Append(",Point: ");
      __sb.Append(Point);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",MemberAwardMap: ");
      __sb.Append(MemberAwardMap);
      __sb.Append(",TopAwardInfo: ");
      __sb.Append(TopAwardInfo);
      __sb.Append(",Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",GuildInfoSnap: ");
      __sb.Append(GuildInfoSnap== null ? "<null>" : GuildInfoSnap.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
