/*
 * Holds a reply with five fields: a map from integer to UserLadderAward (ID 1), three 32-bit
 * integers (IDs 2 to 4) and a list of UserRankBean (ID 5). The lower-case properties store values
 * and raise their __isset flags. Read decodes fields by ID after checking the wire type, and Write
 * emits only flagged fields in ID order before Stop. Nested values are built with new instances
 * whose own Read and Write handle their contents.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspGetUserLadderRank : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields. Write reads through the properties, but only the property setters raise the
    /// flags that let a value be sent.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, UserLadderAward> _ladderAwards;
    private int _ownLadderStage;
    private int _ownRank;
    private int _remainTime;
    private System.Collections.Generic.List<UserRankBean> _firstList;

    /// <summary>
    /// Presence flags, one per field. They are raised by setters, including Read's assignments, and
    /// never lowered here.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool ladderAwards;
      public bool ownLadderStage;
      public bool ownRank;
      public bool remainTime;
      public bool firstList;
    }

    public RspGetUserLadderRank() {
    }

    public System.Collections.Generic.Dictionary<int, UserLadderAward> ladderAwards
    {
      get
      {
        return _ladderAwards;
      }
      set
      {
        // Marks the map as present even when null is assigned; Write still leaves out a null map.
        __isset.ladderAwards = true;
        this._ladderAwards = value;
      }
    }

    public int ownLadderStage
    {
      get
      {
        return _ownLadderStage;
      }
      set
      {
        // Setting 0 counts as present: ownLadderStage = 0 is sent as field 2 with value 0, while a
        // never-assigned stage is not sent.
        __isset.ownLadderStage = true;
        this._ownLadderStage = value;
      }
    }

    public int ownRank
    {
      get
      {
        return _ownRank;
      }
      set
      {
        __isset.ownRank = true;
        this._ownRank = value;
      }
    }

    public int remainTime
    {
      get
      {
        return _remainTime;
      }
      set
      {
        __isset.remainTime = true;
        this._remainTime = value;
      }
    }

    public System.Collections.Generic.List<UserRankBean> firstList
    {
      get
      {
        return _firstList;
      }
      set
      {
        __isset.firstList = true;
        this._firstList = value;
      }
    }

    /// <summary>
    /// Decodes from iprot until Stop. Fields that do not appear keep their previous values and
    /// flags, so reusing an instance across reads can carry over old data.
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
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // A new dictionary replaces any earlier one. Entries are read as an I32 key
                // followed by a UserLadderAward struct, and the count comes from the map header.
                ladderAwards = new System.Collections.Generic.Dictionary<int, UserLadderAward>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  UserLadderAward _val4;
                  _key3 = iprot.ReadI32();
                  _val4 = new UserLadderAward();
                  _val4.Read(iprot);
                  // Indexer assignment means a key that repeats keeps the last award read instead
                  // of throwing.
                  ladderAwards[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // If field 2 arrives with a type other than I32, it is skipped and ownLadderStage
            // keeps its earlier value and flag.
            if (field.Type == Thrift.Protocol.TType.I32) {
              ownLadderStage = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ownRank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              remainTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A header count of 2 leads to two UserRankBean.Read calls, each adding one
                // element in stream order.
                firstList = new System.Collections.Generic.List<UserRankBean>();
                Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  UserRankBean _elem7;
                  _elem7 = new UserRankBean();
                  _elem7.Read(iprot);
                  firstList.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type so the loop can continue to the next header.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order, reusing one TField and resetting its Name, Type and ID in
    /// each block, and finishes with Stop so the reader's loop ends.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGetUserLadderRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The map needs both a non-null value and its flag. The integer fields below check only
      // their flag.
      if (ladderAwards != null && __isset.ladderAwards) {
        field.Name = "ladderAwards";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes I32 keys, Struct values and the entry count, then each key is written
          // before its award, in dictionary enumeration order.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, ladderAwards.Count));
          foreach (int _iter8 in ladderAwards.Keys)
          {
            oprot.WriteI32(_iter8);
            ladderAwards[_iter8].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.ownLadderStage) {
        field.Name = "ownLadderStage";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ownLadderStage);
        oprot.WriteFieldEnd();
      }
      if (__isset.ownRank) {
        field.Name = "ownRank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ownRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainTime) {
        field.Name = "remainTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(remainTime);
        oprot.WriteFieldEnd();
      }
      if (firstList != null && __isset.firstList) {
        field.Name = "firstList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The element type Struct and the current count go into the header before the elements.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, firstList.Count));
          foreach (UserRankBean _iter9 in firstList)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Integers print their value, or 0 when unset. The map and list go through Append(object),
    /// which shows the collection type name rather than the entries, and nothing for null.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGetUserLadderRank(");
      __sb.Append("ladderAwards: ");
      __sb.Append(ladderAwards);
      __sb.Append(",ownLadderStage: ");
      __sb.Append(ownLadderStage);
      __sb.Append(",ownRank: ");
      __sb.Append(ownRank);
      __sb.Append(",remainTime: ");
      __sb.Append(remainTime);
      __sb.Append(",firstList: ");
      __sb.Append(firstList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
