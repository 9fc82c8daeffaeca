/*
 * Serializes a Thrift struct that holds an id, a self award, a self rank and three lists, of
 * SimpleGuildInfo, FriendInfo and LeagueAward entries, under field IDs 1 to 6. Property setters
 * raise matching __isset flags. Read accepts fields in any order, assigns them through those
 * setters and hands nested structs and list elements to their own Read. Write emits only flagged
 * fields in ID order, and sends reference fields only when they are also non-null. A field absent
 * on the wire keeps its prior value and flag.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class PublishGuildAward : Thrift.Protocol.TBase
  {
    private int _pubId;
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _selfAward;
    private int _selfRank;
    private System.Collections.Generic.List<SimpleGuildInfo> _guildInfoList;
    private System.Collections.Generic.List<FriendInfo> _topInfos;
    private System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward> _topAwards;

    /// <summary>
    /// Records which fields were assigned through a property. Write consults these flags, so a
    /// field left at its default is omitted rather than sent as zero or null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool pubId;
      public bool selfAward;
      public bool selfRank;
      public bool guildInfoList;
      public bool topInfos;
      public bool topAwards;
    }

    public PublishGuildAward() {
    }

    public int PubId
    {
      get
      {
        return _pubId;
      }
      set
      {
        // The flag is raised on every assignment, even of 0, so an explicit PubId = 0 is written
        // while an untouched PubId is not.
        __isset.pubId = true;
        this._pubId = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LeagueAward SelfAward
    {
      get
      {
        return _selfAward;
      }
      set
      {
        // Assigning null still sets the flag, but Write also requires a non-null value, so null is
        // never serialized.
        __isset.selfAward = true;
        this._selfAward = value;
      }
    }

    public int SelfRank
    {
      get
      {
        return _selfRank;
      }
      set
      {
        __isset.selfRank = true;
        this._selfRank = value;
      }
    }

    public System.Collections.Generic.List<SimpleGuildInfo> GuildInfoList
    {
      get
      {
        return _guildInfoList;
      }
      set
      {
        __isset.guildInfoList = true;
        this._guildInfoList = value;
      }
    }

    public System.Collections.Generic.List<FriendInfo> TopInfos
    {
      get
      {
        return _topInfos;
      }
      set
      {
        __isset.topInfos = true;
        this._topInfos = value;
      }
    }

    public System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward> TopAwards
    {
      get
      {
        return _topAwards;
      }
      set
      {
        __isset.topAwards = true;
        this._topAwards = value;
      }
    }

    /// <summary>
    /// Fields are stored through their properties, which raises each one's isset flag. Fields that
    /// do not appear keep whatever value the instance already had.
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
            // A known ID with an unexpected wire type is skipped rather than rejected, which
            // leaves PubId and its flag unchanged.
            if (field.Type == Thrift.Protocol.TType.I32) {
              PubId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested award is created first so its Read parses its own struct from the
              // current stream position.
              SelfAward = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              SelfAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SelfRank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one, so if ID 4 appears twice only the last
                // occurrence survives.
                GuildInfoList = new System.Collections.Generic.List<SimpleGuildInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Elements are read back to back. For a header count of 3, three SimpleGuildInfo
                // structs are parsed in order before ReadListEnd, and a count of 0 leaves an
                // empty, non-null list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  SimpleGuildInfo _elem3;
                  _elem3 = new SimpleGuildInfo();
                  _elem3.Read(iprot);
                  GuildInfoList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Follows the same pattern as GuildInfoList, with FriendInfo elements and the same
                // replacement on a repeated ID 5.
                TopInfos = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  FriendInfo _elem6;
                  _elem6 = new FriendInfo();
                  _elem6.Read(iprot);
                  TopInfos.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Follows the same pattern again for LeagueAward elements under ID 6.
                TopAwards = new System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>();
                Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  Lantevan.JallaBex.Protocol.Common.LeagueAward _elem9;
                  _elem9 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                  _elem9.Read(iprot);
                  TopAwards.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unrecognised IDs are consumed by their wire type so the loop stays aligned on the
            // next header.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishGuildAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Int fields need only the flag, since they cannot be null.
      if (__isset.pubId) {
        field.Name = "pubId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PubId);
        oprot.WriteFieldEnd();
      }
      // Both checks must pass: the field must have been assigned, and to a non-null award.
      if (SelfAward != null && __isset.selfAward) {
        field.Name = "selfAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SelfAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.selfRank) {
        field.Name = "selfRank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SelfRank);
        oprot.WriteFieldEnd();
      }
      if (GuildInfoList != null && __isset.guildInfoList) {
        field.Name = "guildInfoList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type Struct and the count. For example, two guilds
          // give TList(Struct, 2), followed by exactly two element structs.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GuildInfoList.Count));
          foreach (SimpleGuildInfo _iter10 in GuildInfoList)
          {
            // Each element writes its own complete struct, so the reader can parse it with that
            // type's Read.
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TopInfos != null && __isset.topInfos) {
        field.Name = "topInfos";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TopInfos.Count));
          foreach (FriendInfo _iter11 in TopInfos)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TopAwards != null && __isset.topAwards) {
        field.Name = "topAwards";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TopAwards.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.LeagueAward _iter12 in TopAwards)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the reader's field loop, however many fields were written before it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all six fields regardless of isset, so unset ints appear as 0. The lists go through
    /// StringBuilder.Append(object), which calls List&lt;T&gt;.ToString and so shows the list's
    /// type name, not its elements. A null list appends nothing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishGuildAward(");
      __sb.Append("PubId: ");
      __sb.Append(PubId);
      __sb.Append(",SelfAward: ");
      __sb.Append(SelfAward== null ? "<null>" : SelfAward.ToString());
      __sb.Append(",SelfRank: ");
      __sb.Append(SelfRank);
      __sb.Append(",GuildInfoList: ");
      __sb.Append(GuildInfoList);
      __sb.Append(",TopInfos: ");
      __sb.Append(TopInfos);
      __sb.Append(",TopAwards: ");
      __sb.Append(TopAwards);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
