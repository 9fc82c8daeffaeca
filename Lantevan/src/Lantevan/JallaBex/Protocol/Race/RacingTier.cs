/*
 * A Thrift struct holding one map from integer keys to RacingInfo structs. Read rebuilds the map
 * from the wire and reads each value as a full nested RacingInfo. Write emits the map only if it
 * was assigned and is non-null, writing each key as a 32-bit integer followed by its struct.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class RacingTier : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<int, RacingInfo> _racingInfoMap;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingInfoMap;
    }

    public RacingTier() {
    }

    public System.Collections.Generic.Dictionary<int, RacingInfo> RacingInfoMap
    {
      get
      {
        return _racingInfoMap;
      }
      set
      {
        __isset.racingInfoMap = true;
        this._racingInfoMap = value;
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
                // A fresh dictionary replaces any previous one, and assigning it through the
                // property raises __isset.racingInfoMap even when the wire map has zero entries.
                RacingInfoMap = new System.Collections.Generic.Dictionary<int, RacingInfo>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  RacingInfo _val4;
                  _key3 = iprot.ReadI32();
                  _val4 = new RacingInfo();
                  _val4.Read(iprot);
                  // The indexer, unlike Add, tolerates repeated keys: if key 3 arrives twice, the
                  // second RacingInfo overwrites the first and no exception is raised.
                  RacingInfoMap[_key3] = _val4;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RacingTier");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingInfoMap != null && __isset.racingInfoMap) {
        field.Name = "racingInfoMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The entry count is written first, taken from RacingInfoMap.Count, and the entries
          // follow in the dictionary's enumeration order. Every value must be non-null because
          // Write is called on it.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, RacingInfoMap.Count));
          foreach (int _iter5 in RacingInfoMap.Keys)
          {
            oprot.WriteI32(_iter5);
            RacingInfoMap[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RacingTier(");
      __sb.Append("RacingInfoMap: ");
      // Appending the dictionary itself shows its type name, not its entries.
      __sb.Append(RacingInfoMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
