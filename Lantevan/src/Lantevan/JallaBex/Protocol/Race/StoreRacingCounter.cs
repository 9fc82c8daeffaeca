/*
 * Holds a map from an integer key to RaceCounter, and converts it to and from a Thrift protocol
 * stream. Assigning the map marks it in __isset. Read rebuilds the map entry by entry from a
 * counted map header. Write emits the header with the entry count, followed by key and value
 * pairs. The entry count is required to match the entries written.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class StoreRacingCounter : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool raceCounterMap;
    }

    private System.Collections.Generic.Dictionary<int, RaceCounter> _raceCounterMap;
    public StoreRacingCounter.Isset __isset;
    
    public StoreRacingCounter() {
    }
    
    /// <summary>
    /// Changing the contents of the returned dictionary leaves the flag as it was. Only replacing
    /// the whole map through the setter marks it.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RaceCounter> RaceCounterMap {
      get {
        return _raceCounterMap;
      }
      set {
        __isset.raceCounterMap = true;
        this._raceCounterMap = value;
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
                // Each read starts a new dictionary. A zero-count header therefore yields an empty
                // but marked map, not null.
                RaceCounterMap = new System.Collections.Generic.Dictionary<int, RaceCounter>();
                Thrift.Protocol.TMap _map46 = iprot.ReadMapBegin();
                for( int _i47 = 0; _i47 < _map46.Count; ++_i47)
                {
                  int _key48;
                  RaceCounter _val49;
                  _key48 = iprot.ReadI32();
                  _val49 = new RaceCounter();
                  _val49.Read(iprot);
                  // Keys read later overwrite earlier ones with the same value. For example, keys
                  // 5, 5 and 9 in a header of 3 give 2 entries.
                  RaceCounterMap[_key48] = _val49;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreRacingCounter");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are required. A marked but null map is left out, and the reader then keeps
      // RaceCounterMap null.
      if (RaceCounterMap != null && __isset.raceCounterMap) {
        field.Name = "raceCounterMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Readers loop on this count, so it must equal the number of pairs written below.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, RaceCounterMap.Count));
          foreach (int _iter50 in RaceCounterMap.Keys)
          {
            oprot.WriteI32(_iter50);
            RaceCounterMap[_iter50].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreRacingCounter(");
      __sb.Append("RaceCounterMap: ");
      // Prints the dictionary's type name, not its entries, because Dictionary keeps object's
      // ToString.
      __sb.Append(RaceCounterMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
