/*
 * Holds a ranking reply made of two lists of RankBean entries and an integer position, with Thrift
 * Read and Write. Each list travels as a Thrift list of structs, and each element is built and
 * filled by RankBean's own Read, or emitted by its Write, in list order. Setters flag presence in
 * __isset. Write emits a list only when it is flagged and non-null, and the integer whenever it is
 * flagged. Read skips fields with unknown IDs or mismatched types.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class RspRankList : Thrift.Protocol.TBase
  {
    /// <summary>
    /// List order is kept across Read and Write, and unlike a set, a list keeps duplicates.
    /// </summary>
    private System.Collections.Generic.List<RankBean> _rankList;
    private System.Collections.Generic.List<RankBean> _noResultList;
    private int _selfPos;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool rankList;
      public bool noResultList;
      public bool selfPos;
    }

    public RspRankList() {
    }

    public System.Collections.Generic.List<RankBean> RankList
    {
      get
      {
        return _rankList;
      }
      set
      {
        __isset.rankList = true;
        this._rankList = value;
      }
    }

    public System.Collections.Generic.List<RankBean> NoResultList
    {
      get
      {
        return _noResultList;
      }
      set
      {
        __isset.noResultList = true;
        this._noResultList = value;
      }
    }

    public int SelfPos
    {
      get
      {
        return _selfPos;
      }
      set
      {
        __isset.selfPos = true;
        this._selfPos = value;
      }
    }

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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces RankList before its elements are read, so a second Read does
                // not append to the first.
                RankList = new System.Collections.Generic.List<RankBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header, and the loop reads exactly that many
                // RankBean structs; a count of 0 yields an empty, non-null list with its flag set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  RankBean _elem3;
                  _elem3 = new RankBean();
                  _elem3.Read(iprot);
                  RankList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // NoResultList is decoded the same way as RankList, into its own new list.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                NoResultList = new System.Collections.Generic.List<RankBean>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  RankBean _elem6;
                  _elem6 = new RankBean();
                  _elem6.Read(iprot);
                  NoResultList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SelfPos = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field, keeping the reader aligned for
        // the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRankList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RankList != null && __isset.rankList) {
        field.Name = "rankList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current Count; with 3 entries, three
          // RankBean.Write calls follow before WriteListEnd.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RankList.Count));
          foreach (RankBean _iter7 in RankList)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // An empty but non-null list is still written, as a header with count 0.
      if (NoResultList != null && __isset.noResultList) {
        field.Name = "noResultList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, NoResultList.Count));
          foreach (RankBean _iter8 in NoResultList)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // SelfPos is left out whenever its flag is false, whatever number is stored.
      if (__isset.selfPos) {
        field.Name = "selfPos";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SelfPos);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspRankList(");
      __sb.Append("RankList: ");
      // Appending a List uses the list's own ToString, which gives its type name rather than its
      // entries; a null list appends nothing.
      __sb.Append(RankList);
      __sb.Append(",NoResultList: ");
      __sb.Append(NoResultList);
      __sb.Append(",SelfPos: ");
      __sb.Append(SelfPos);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
