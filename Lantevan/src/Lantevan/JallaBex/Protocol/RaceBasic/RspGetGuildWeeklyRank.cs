/*
 * Holds a reply with seven numbered fields and moves it to and from a Thrift protocol. The fields
 * are two 32-bit integers, a list of GuildInfo, one GuildInfo, a map from integer to LeagueAward,
 * another integer and a PublishGuildAward. Each property setter also raises the matching flag in
 * __isset, and Write checks those flags, so only fields that were assigned, by code or by Read,
 * reach the wire. Read walks field headers until a Stop marker, choosing a branch by field ID and
 * checking the wire type before decoding. Write emits fields in ID order 1 to 7 and ends with
 * Stop.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspGetGuildWeeklyRank : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields. Assigning them directly skips the __isset flags, so a value stored here
    /// without the property is not written by Write.
    /// </summary>
    private int _season;
    private int _expireTime;
    private System.Collections.Generic.List<GuildInfo> _topRank;
    private GuildInfo _selfInfo;
    private System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> _guildAwardMap;
    private int _awardCapacity;
    private PublishGuildAward _publishAward;

    /// <summary>
    /// One flag per field. The property setters set these to true and nothing in this class clears
    /// them. A flag stays true even after null is assigned; for reference fields Write then treats
    /// the value as absent.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool season;
      public bool expireTime;
      public bool topRank;
      public bool selfInfo;
      public bool guildAwardMap;
      public bool awardCapacity;
      public bool publishAward;
    }

    /// <summary>
    /// A new instance has every flag false, so writing it at once produces only the struct header
    /// and the Stop marker.
    /// </summary>
    public RspGetGuildWeeklyRank() {
    }

    public int Season
    {
      get
      {
        return _season;
      }
      set
      {
        // The flag marks presence, not a non-default value: Season = 0 makes Write emit field 1
        // with value 0, while never assigning Season leaves field 1 out.
        __isset.season = true;
        this._season = value;
      }
    }

    public int ExpireTime
    {
      get
      {
        return _expireTime;
      }
      set
      {
        __isset.expireTime = true;
        this._expireTime = value;
      }
    }

    public System.Collections.Generic.List<GuildInfo> TopRank
    {
      get
      {
        return _topRank;
      }
      set
      {
        // Assigning null still sets the flag, but Write also tests for null, so a null list is
        // left off the wire.
        __isset.topRank = true;
        this._topRank = value;
      }
    }

    public GuildInfo SelfInfo
    {
      get
      {
        return _selfInfo;
      }
      set
      {
        __isset.selfInfo = true;
        this._selfInfo = value;
      }
    }

    public System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> GuildAwardMap
    {
      get
      {
        return _guildAwardMap;
      }
      set
      {
        __isset.guildAwardMap = true;
        this._guildAwardMap = value;
      }
    }

    public int AwardCapacity
    {
      get
      {
        return _awardCapacity;
      }
      set
      {
        __isset.awardCapacity = true;
        this._awardCapacity = value;
      }
    }

    public PublishGuildAward PublishAward
    {
      get
      {
        return _publishAward;
      }
      set
      {
        __isset.publishAward = true;
        this._publishAward = value;
      }
    }

    /// <summary>
    /// Fills this instance from iprot. Fields absent from the stream keep their earlier values and
    /// flags, so reading into a reused instance can mix old and new data. The loop ends at the Stop
    /// marker, not after a fixed number of fields.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop header has no ID or value, so it is checked before the switch and ends the loop
        // at once.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Type guard. If field 1 arrives with another wire type, such as a string, its value
            // is skipped and Season and its flag stay untouched instead of the read failing.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Season = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExpireTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one, so if field 3 appears twice the later copy
                // wins. The length comes from the list header: a count of 3 means three
                // GuildInfo.Read calls in a row.
                TopRank = new System.Collections.Generic.List<GuildInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  GuildInfo _elem3;
                  _elem3 = new GuildInfo();
                  _elem3.Read(iprot);
                  TopRank.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh GuildInfo is created before its own Read consumes the nested struct, so a
              // previous SelfInfo object is never changed.
              SelfInfo = new GuildInfo();
              SelfInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // Keys are read as 32-bit integers without checking the key and value types named
                // in the map header. The indexer assignment means a repeated key keeps the last
                // award read, where Add would throw.
                GuildAwardMap = new System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward>();
                Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  int _key6;
                  Lantevan.JallaBex.Protocol.Common.LeagueAward _val7;
                  _key6 = iprot.ReadI32();
                  _val7 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                  _val7.Read(iprot);
                  GuildAwardMap[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AwardCapacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PublishAward = new PublishGuildAward();
              PublishAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so a sender that adds fields does not break this
          // reader.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to keep the protocol's field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the set fields in ascending ID order and then Stop. One TField is reused, and each
    /// block overwrites Name, Type and ID before WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGetGuildWeeklyRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Integer fields depend only on their flag, since they cannot be null.
      if (__isset.season) {
        field.Name = "season";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Season);
        oprot.WriteFieldEnd();
      }
      if (__isset.expireTime) {
        field.Name = "expireTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpireTime);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and the flag.
      if (TopRank != null && __isset.topRank) {
        field.Name = "topRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type Struct and the current count, and the reader uses that
          // count to know how many elements follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TopRank.Count));
          foreach (GuildInfo _iter8 in TopRank)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SelfInfo != null && __isset.selfInfo) {
        field.Name = "selfInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        SelfInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildAwardMap != null && __isset.guildAwardMap) {
        field.Name = "guildAwardMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and Struct values. Each pair is written as key then
          // value, in the dictionary's enumeration order.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, GuildAwardMap.Count));
          foreach (int _iter9 in GuildAwardMap.Keys)
          {
            oprot.WriteI32(_iter9);
            GuildAwardMap[_iter9].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.awardCapacity) {
        field.Name = "awardCapacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwardCapacity);
        oprot.WriteFieldEnd();
      }
      if (PublishAward != null && __isset.publishAward) {
        field.Name = "publishAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PublishAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the Read loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The integer fields print their value even when unset, as 0. TopRank and GuildAwardMap go
    /// through StringBuilder.Append(object), which prints the collection type name rather than its
    /// contents and nothing at all for null, while the two struct fields print &lt;null&gt;
    /// explicitly.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGetGuildWeeklyRank(");
      __sb.Append("Season: ");
      __sb.Append(Season);
      __sb.Append(",ExpireTime: ");
      __sb.Append(ExpireTime);
      __sb.Append(",TopRank: ");
      __sb.Append(TopRank);
      __sb.Append(",SelfInfo: ");
      __sb.Append(SelfInfo== null ? "<null>" : SelfInfo.ToString());
      __sb.Append(",GuildAwardMap: ");
      __sb.Append(GuildAwardMap);
      __sb.Append(",AwardCapacity: ");
      __sb.Append(AwardCapacity);
      __sb.Append(",PublishAward: ");
      __sb.Append(PublishAward== null ? "<null>" : PublishAward.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
