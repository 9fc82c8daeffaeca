/*
 * Carries a two-level map, sent as field 1 of a Thrift struct: each outer integer key maps to an
 * inner dictionary from integer keys to TaskDetail structs. The setter marks the map present.
 * Write emits it only when it is marked and non-null, nesting a full inner map after every outer
 * key. Read rebuilds both levels and stores the result through the same setter.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspQueryTask : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Both key levels are 32-bit integers. The inner values are TaskDetail structs that read and
    /// write their own contents.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, TaskDetail>> _currentTaskDetailMap;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentTaskDetailMap;
    }

    public RspQueryTask() {
    }

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, TaskDetail>> CurrentTaskDetailMap
    {
      get
      {
        return _currentTaskDetailMap;
      }
      set
      {
        __isset.currentTaskDetailMap = true;
        this._currentTaskDetailMap = value;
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
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // The whole map is replaced on each occurrence, so a repeated field 1 leaves only
                // the last occurrence's entries.
                CurrentTaskDetailMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, TaskDetail>>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  System.Collections.Generic.Dictionary<int, TaskDetail> _val4;
                  // Each outer entry is an I32 key followed directly by a complete inner map. The
                  // inner loop must therefore consume its whole map before the next outer key is
                  // read.
                  _key3 = iprot.ReadI32();
                  {
                    _val4 = new System.Collections.Generic.Dictionary<int, TaskDetail>();
                    Thrift.Protocol.TMap _map5 = iprot.ReadMapBegin();
                    for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                    {
                      int _key7;
                      TaskDetail _val8;
                      _key7 = iprot.ReadI32();
                      _val8 = new TaskDetail();
                      _val8.Read(iprot);
                      // Indexer assignment means a key repeated in the stream overwrites the
                      // earlier entry instead of throwing, so the last TaskDetail for that key is
                      // kept.
                      _val4[_key7] = _val8;
                    }
                    iprot.ReadMapEnd();
                  }
                  CurrentTaskDetailMap[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspQueryTask");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (CurrentTaskDetailMap != null && __isset.currentTaskDetailMap) {
        field.Name = "currentTaskDetailMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // For example, {1: {10: a, 11: b}} is written as an outer header (I32, Map, 1), then key
          // 1 and an inner header (I32, Struct, 2), then 10, a, 11, b, the inner end and the outer
          // end. Each inner dictionary must be non-null, because its Count and Keys are read here.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Map, CurrentTaskDetailMap.Count));
          foreach (int _iter9 in CurrentTaskDetailMap.Keys)
          {
            oprot.WriteI32(_iter9);
            {
              oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, CurrentTaskDetailMap[_iter9].Count));
              foreach (int _iter10 in CurrentTaskDetailMap[_iter9].Keys)
              {
                oprot.WriteI32(_iter10);
                CurrentTaskDetailMap[_iter9][_iter10].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspQueryTask(");
      __sb.Append("CurrentTaskDetailMap: ");
      __sb.Append(CurrentTaskDetailMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
