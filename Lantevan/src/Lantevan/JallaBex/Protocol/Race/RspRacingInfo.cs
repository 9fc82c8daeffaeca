/*
 * Holds a response carrying a map from a one-byte tier key to RacingTier, a daily elimination-race
 * count, and a nested RacingInfo, and moves it across a Thrift protocol stream. Setters mark
 * fields in __isset. Write emits a field only when it is marked, and the map and nested struct
 * must also be non-null. Nested values read and write themselves on the same stream, between this
 * struct's own field markers.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class RspRacingInfo : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool racingTierMap;
      public bool maxDayEliminationRaceCnt;
      public bool vs3Info;
    }

    /// <summary>
    /// Whole-map assignment marks the flag. Adding entries to an existing dictionary does not
    /// change the flag.
    /// </summary>
    private System.Collections.Generic.Dictionary<byte, RacingTier> _racingTierMap;
    private int _maxDayEliminationRaceCnt;
    private RacingInfo _vs3Info;
    public RspRacingInfo.Isset __isset;
    
    public RspRacingInfo() {
    }
    
    public System.Collections.Generic.Dictionary<byte, RacingTier> RacingTierMap {
      get {
        return _racingTierMap;
      }
      set {
        __isset.racingTierMap = true;
        this._racingTierMap = value;
      }
    }
    
    public int MaxDayEliminationRaceCnt {
      get {
        return _maxDayEliminationRaceCnt;
      }
      set {
        __isset.maxDayEliminationRaceCnt = true;
        this._maxDayEliminationRaceCnt = value;
      }
    }
    
    public RacingInfo Vs3Info {
      get {
        return _vs3Info;
      }
      set {
        __isset.vs3Info = true;
        this._vs3Info = value;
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
                // A new dictionary replaces any earlier one on each read. A map header with count
                // 0 still leaves an empty but marked map.
                RacingTierMap = new System.Collections.Generic.Dictionary<byte, RacingTier>();
                Thrift.Protocol.TMap _map57 = iprot.ReadMapBegin();
                for( int _i58 = 0; _i58 < _map57.Count; ++_i58)
                {
                  byte _key59;
                  RacingTier _val60;
                  // Each entry is read as a key and then a value, matching the order in Write. A
                  // repeated key overwrites through the indexer. For example, 3 entries with key 1
                  // twice leave 2 entries.
                  _key59 = iprot.ReadByte();
                  // Each value is a fresh RacingTier that parses its own fields from the same
                  // stream before the next key is read.
                  _val60 = new RacingTier();
                  _val60.Read(iprot);
                  RacingTierMap[_key59] = _val60;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxDayEliminationRaceCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new instance replaces the previous reference rather than updating it in place.
              Vs3Info = new RacingInfo();
              Vs3Info.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRacingInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingTierMap != null && __isset.racingTierMap) {
        field.Name = "racingTierMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from Count, and the reader loops exactly that many times. The
          // entries written below must therefore match the count one for one.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, RacingTierMap.Count));
          foreach (byte _iter61 in RacingTierMap.Keys)
          {
            oprot.WriteByte(_iter61);
            // The value is looked up by key and writes its own struct right after the key byte.
            RacingTierMap[_iter61].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.maxDayEliminationRaceCnt) {
        field.Name = "maxDayEliminationRaceCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxDayEliminationRaceCnt);
        oprot.WriteFieldEnd();
      }
      // The nested struct is written only when it is both marked and non-null, so a null
      // assignment omits field 3.
      if (Vs3Info != null && __isset.vs3Info) {
        field.Name = "vs3Info";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Vs3Info.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspRacingInfo(");
      __sb.Append("RacingTierMap: ");
      // Append(object) uses the dictionary's own ToString, which gives its type name rather than
      // its entries.
      __sb.Append(RacingTierMap);
      __sb.Append(",MaxDayEliminationRaceCnt: ");
      __sb.Append(MaxDayEliminationRaceCnt);
      __sb.Append(",Vs3Info: ");
      // A null nested struct prints as "<null>" instead of appending nothing.
      __sb.Append(Vs3Info == null ? "<null>" : Vs3Info.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
