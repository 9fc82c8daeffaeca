/*
 * Bundles six optional values and serializes them as a Thrift struct with field IDs 1 to 6: an
 * int, a list of UserRankBean, one UserRankBean, a map from int to lists of LeagueAward, another
 * int and a UserSortAward. Nested elements go through each element type's own Read and Write, so
 * this class only frames the lists, maps and structs around them. Setters raise flags in __isset;
 * Write sends the int fields whenever they are flagged, and reference fields only when they are
 * also non-null. Read replaces any collection it finds with a freshly built one rather than
 * merging into the old one.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class TierSortDetail : Thrift.Protocol.TBase
  {
    private int _expireTime;
    private System.Collections.Generic.List<UserRankBean> _topRank;
    private UserRankBean _selfRankBean;
    /// <summary>
    /// Keyed by a 32-bit int; each value is a whole list, written and read inside its map entry.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>> _userAwardMap;
    private int _awardCapacity;
    private UserSortAward _pubAward;

    /// <summary>
    /// Raised by the setters, including the ones Read calls; clearing a flag drops that field from
    /// the next Write without touching its value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool expireTime;
      public bool topRank;
      public bool selfRankBean;
      public bool userAwardMap;
      public bool awardCapacity;
      public bool pubAward;
    }

    public TierSortDetail() {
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

    public System.Collections.Generic.List<UserRankBean> TopRank
    {
      get
      {
        return _topRank;
      }
      set
      {
        __isset.topRank = true;
        this._topRank = value;
      }
    }

    public UserRankBean SelfRankBean
    {
      get
      {
        return _selfRankBean;
      }
      set
      {
        __isset.selfRankBean = true;
        this._selfRankBean = value;
      }
    }

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>> UserAwardMap
    {
      get
      {
        return _userAwardMap;
      }
      set
      {
        __isset.userAwardMap = true;
        this._userAwardMap = value;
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

    public UserSortAward PubAward
    {
      get
      {
        return _pubAward;
      }
      set
      {
        __isset.pubAward = true;
        this._pubAward = value;
      }
    }

    /// <summary>
    /// Each known ID is accepted only with its expected wire type; otherwise it is skipped, and the
    /// property and its flag stay as they were.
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
              ExpireTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // TopRank is assigned before any element is read, so its flag becomes true even
                // for a list of count 0, and an exception partway through leaves a partly filled
                // list in place.
                TopRank = new System.Collections.Generic.List<UserRankBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The element type in the list header is not checked; every element is read as a
                // UserRankBean struct.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  UserRankBean _elem3;
                  _elem3 = new UserRankBean();
                  _elem3.Read(iprot);
                  TopRank.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new UserRankBean replaces any previous one before its own Read fills it.
              SelfRankBean = new UserRankBean();
              SelfRankBean.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // A fresh dictionary replaces the old one. Example: a map header with count 2
                // whose two entries both use key 3 ends with one entry for key 3, holding the
                // later list.
                UserAwardMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>>();
                Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  int _key6;
                  System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward> _val7;
                  // Each entry is a key followed directly by its list header, elements and list
                  // end; this must mirror the order in the Write loop.
                  _key6 = iprot.ReadI32();
                  {
                    _val7 = new System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>();
                    Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                    for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                    {
                      Lantevan.JallaBex.Protocol.Common.LeagueAward _elem10;
                      _elem10 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                      _elem10.Read(iprot);
                      _val7.Add(_elem10);
                    }
                    iprot.ReadListEnd();
                  }
                  // Indexer assignment rather than Add, so a repeated key overwrites the earlier
                  // list instead of throwing.
                  UserAwardMap[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AwardCapacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PubAward = new UserSortAward();
              PubAward.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TierSortDetail");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // ExpireTime is a value type, so the flag alone decides whether it is sent; if it is
      // flagged, 0 is written like any other value.
      if (__isset.expireTime) {
        field.Name = "expireTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpireTime);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both the flag and a non-null value.
      if (TopRank != null && __isset.topRank) {
        field.Name = "topRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Struct elements and the current Count, which the reader uses
          // as its loop bound.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TopRank.Count));
          foreach (UserRankBean _iter11 in TopRank)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SelfRankBean != null && __isset.selfRankBean) {
        field.Name = "selfRankBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SelfRankBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UserAwardMap != null && __isset.userAwardMap) {
        field.Name = "userAwardMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The map header records I32 keys, List values and the entry count; each entry then
          // writes its own list header with Struct elements.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.List, UserAwardMap.Count));
          // Keys come out in the dictionary's enumeration order; the reader rebuilds the map by
          // key, so the order does not matter there.
          foreach (int _iter12 in UserAwardMap.Keys)
          {
            oprot.WriteI32(_iter12);
            {
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, UserAwardMap[_iter12].Count));
              foreach (Lantevan.JallaBex.Protocol.Common.LeagueAward _iter13 in UserAwardMap[_iter12])
              {
                _iter13.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Same rule as ExpireTime: written on the flag alone.
      if (__isset.awardCapacity) {
        field.Name = "awardCapacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwardCapacity);
        oprot.WriteFieldEnd();
      }
      // Written as a nested struct whose own Write adds its begin, fields, Stop and end.
      if (PubAward != null && __isset.pubAward) {
        field.Name = "pubAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PubAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's field loop; without it the reader would take
      // whatever bytes follow as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TierSortDetail(");
      __sb.Append("ExpireTime: ");
      __sb.Append(ExpireTime);
      __sb.Append(",TopRank: ");
      // Append(object) uses the list's own ToString, which for List<T> gives the type name rather
      // than the elements; the same applies to UserAwardMap below.
      __sb.Append(TopRank);
      __sb.Append(",SelfRankBean: ");
      // Nested structs print "<null>" when absent. Flags are ignored throughout, so an unset int
      // shows as 0.
      __sb.Append(SelfRankBean== null ? "<null>" : SelfRankBean.ToString());
      __sb.Append(",UserAwardMap: ");
      __sb.Append(UserAwardMap);
      __sb.Append(",AwardCapacity: ");
      __sb.Append(AwardCapacity);
      __sb.Append(",PubAward: ");
      __sb.Append(PubAward== null ? "<null>" : PubAward.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
