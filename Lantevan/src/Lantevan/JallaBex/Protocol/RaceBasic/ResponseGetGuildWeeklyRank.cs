/*
 * Holds a guild weekly ranking response and converts it to and from the Thrift binary layout. Each
 * property setter stores its value and raises the matching flag in the public __isset struct.
 * Write checks those flags so that only assigned fields go out, and fields of reference type must
 * also be non-null. Read walks the incoming fields by numeric ID until the Stop marker and fills
 * the properties through the same setters, so a decoded object carries the same flags as one built
 * by hand. Nested GuildInfo, LeagueAward and PublishGuildAward values are handled by calling their
 * own Read and Write on the same protocol object.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class ResponseGetGuildWeeklyRank : Thrift.Protocol.TBase
  {
    private int _guildRankID;
    private int _expireTime;
    private System.Collections.Generic.List<GuildInfo> _topRank;
    private System.Collections.Generic.List<GuildInfo> _neighborRank;
    private System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> _guildAwardMap;
    private PublishGuildAward _publishAward;
    /// <summary>
    /// Presence flags. All are false after construction and are raised only by the property
    /// setters, which Read also goes through; nothing here clears them. Assigning any property,
    /// even to zero or null, marks it as set.
    /// </summary>
    public ResponseGetGuildWeeklyRank.Isset __isset;

    public ResponseGetGuildWeeklyRank()
    {
    }

    public int GuildRankID
    {
      set
      {
        // The flag is raised on every assignment, so an explicit 0 goes out from Write, while the
        // default 0 of a field that was never assigned does not.
        this.__isset.guildRankID = true;
        this._guildRankID = value;
      }
      get
      {
        return this._guildRankID;
      }
    }

    /// <summary>
    /// A 32-bit value here, unlike the 64-bit expiry in ResponseGetUserRank; Read accepts it only
    /// when the wire type is I32.
    /// </summary>
    public int ExpireTime
    {
      set
      {
        this.__isset.expireTime = true;
        this._expireTime = value;
      }
      get
      {
        return this._expireTime;
      }
    }

    public System.Collections.Generic.List<GuildInfo> TopRank
    {
      set
      {
        this.__isset.topRank = true;
        // The caller's list reference is stored without a copy, so changes made to that list later
        // still show up in Write and ToString.
        this._topRank = value;
      }
      get
      {
        return this._topRank;
      }
    }

    public System.Collections.Generic.List<GuildInfo> NeighborRank
    {
      set
      {
        this.__isset.neighborRank = true;
        this._neighborRank = value;
      }
      get
      {
        return this._neighborRank;
      }
    }

    public System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> GuildAwardMap
    {
      set
      {
        this.__isset.guildAwardMap = true;
        this._guildAwardMap = value;
      }
      get
      {
        return this._guildAwardMap;
      }
    }

    public PublishGuildAward PublishAward
    {
      set
      {
        this.__isset.publishAward = true;
        this._publishAward = value;
      }
      get
      {
        return this._publishAward;
      }
    }

    /// <summary>
    /// Fields may arrive in any order. A property whose ID never appears keeps its earlier value
    /// and flag, so reading into a reused instance can mix old and new data.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop marker ends the struct and skips the ReadFieldEnd call below, which is only
        // paired with real fields.
        if (field.Type == Thrift.Protocol.TType.Stop)
          break;
        // IDs 1 to 6 must match the ones Write emits and the schema the other side uses;
        // renumbering breaks the exchange of data.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.GuildRankID = iprot.ReadI32();
            }
            else
            {
              // Skip consumes the whole mismatched value, keeping the stream aligned on the next
              // field header.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.ExpireTime = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List)
            {
              // A new list is created for each occurrence, so a repeated field 3 replaces the
              // previous one rather than appending to it: a field of 3 entries followed by one of
              // 2 leaves 2.
              this.TopRank = new System.Collections.Generic.List<GuildInfo>();
              Thrift.Protocol.TList tlist1 = iprot.ReadListBegin();
              // A count of 0 yields an empty list that is not null, and Write will send it back as
              // an empty list.
              for (int index = 0; index < tlist1.Count; ++index)
              {
                GuildInfo instance = new GuildInfo();
                instance.Read(iprot);
                this.TopRank.Add(instance);
              }
              iprot.ReadListEnd();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List)
            {
              this.NeighborRank = new System.Collections.Generic.List<GuildInfo>();
              Thrift.Protocol.TList tlist2 = iprot.ReadListBegin();
              for (int index = 0; index < tlist2.Count; ++index)
              {
                GuildInfo instance = new GuildInfo();
                instance.Read(iprot);
                this.NeighborRank.Add(instance);
              }
              iprot.ReadListEnd();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Map)
            {
              this.GuildAwardMap = new System.Collections.Generic.Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward>();
              Thrift.Protocol.TMap tmap = iprot.ReadMapBegin();
              for (int index = 0; index < tmap.Count; ++index)
              {
                // The key comes before its value struct, which is the same order Write uses for
                // each pair.
                int num = iprot.ReadI32();
                Lantevan.JallaBex.Protocol.Common.LeagueAward instance = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                instance.Read(iprot);
                // Index assignment lets a duplicate key overwrite the earlier value, so the last
                // one wins: keys 7 and 7 leave one entry. Add would throw instead.
                this.GuildAwardMap[num] = instance;
              }
              iprot.ReadMapEnd();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct)
            {
              this.PublishAward = new PublishGuildAward();
              this.PublishAward.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs are skipped, so newer senders with extra fields can still be read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the flagged fields in ascending ID order, then the Stop marker that Read loops on.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("ResponseGetGuildWeeklyRank");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused; each block overwrites Name, Type and ID before WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (this.__isset.guildRankID)
      {
        field.Name = "guildRankID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.GuildRankID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.expireTime)
      {
        field.Name = "expireTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.ExpireTime);
        oprot.WriteFieldEnd();
      }
      // Both tests are needed. Assigning null raises the flag, and the null check keeps such a
      // field off the wire instead of failing on Count.
      if (this.TopRank != null && this.__isset.topRank)
      {
        field.Name = "topRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = (short) 3;
        oprot.WriteFieldBegin(field);
        // The header carries the element count taken before the loop. Changing the list during the
        // loop makes the List enumerator throw.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.TopRank.Count));
        using (System.Collections.Generic.List<GuildInfo>.Enumerator enumerator = this.TopRank.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            GuildInfo current = enumerator.Current;
            current.Write(oprot);
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.NeighborRank != null && this.__isset.neighborRank)
      {
        field.Name = "neighborRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = (short) 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.NeighborRank.Count));
        using (System.Collections.Generic.List<GuildInfo>.Enumerator enumerator = this.NeighborRank.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            GuildInfo current = enumerator.Current;
            current.Write(oprot);
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.GuildAwardMap != null && this.__isset.guildAwardMap)
      {
        field.Name = "guildAwardMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = (short) 5;
        oprot.WriteFieldBegin(field);
        // Keys are written as I32 and values as structs, matching the way Read decodes each pair.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.GuildAwardMap.Count));
        foreach (int num in this.GuildAwardMap.Keys)
        {
          oprot.WriteI32(num);
          // The value is looked up by its key, and Write is called on every value, so no value in
          // the map may be null.
          this.GuildAwardMap[num].Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.PublishAward != null && this.__isset.publishAward)
      {
        field.Name = "publishAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = (short) 6;
        oprot.WriteFieldBegin(field);
        this.PublishAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Without this marker, Read on the other side would keep reading fields past the end of the
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The integers print whether or not their flags are set. The lists and the dictionary print
    /// only their type name because those types don't override ToString, and a null collection adds
    /// nothing. Only PublishAward gets an explicit "&lt;null&gt;".
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("ResponseGetGuildWeeklyRank(");
      stringBuilder.Append("GuildRankID: ");
      stringBuilder.Append(this.GuildRankID);
      stringBuilder.Append(",ExpireTime: ");
      stringBuilder.Append(this.ExpireTime);
      stringBuilder.Append(",TopRank: ");
      stringBuilder.Append(this.TopRank);
      stringBuilder.Append(",NeighborRank: ");
      stringBuilder.Append(this.NeighborRank);
      stringBuilder.Append(",GuildAwardMap: ");
      stringBuilder.Append(this.GuildAwardMap);
      stringBuilder.Append(",PublishAward: ");
      stringBuilder.Append(this.PublishAward == null ? (object) "<null>" : (object) this.PublishAward.ToString());
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One flag per property, named after the wire field names. As a value type it is embedded in
    /// each response object.
    /// </summary>
    [System.Serializable]
    public struct Isset
    {
      public bool guildRankID;
      public bool expireTime;
      public bool topRank;
      public bool neighborRank;
      public bool guildAwardMap;
      public bool publishAward;
    }
  }
}
