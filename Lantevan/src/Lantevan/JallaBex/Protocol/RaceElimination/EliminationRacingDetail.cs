/*
 * Holds a string Uuid, a Round integer, a byte-keyed map of EliminationRacingUser entries, four
 * lists of EliminationRacingMatcher and two more integers, and serializes them with a Thrift
 * protocol. Setters raise per-field flags in __isset. Write emits only flagged fields, skips null
 * strings and collections, and hands each nested entry to that entry's own Write. Read rebuilds
 * each collection when its field arrives and fills it by calling Read on a new nested instance per
 * element. Nested structs and the outer loop therefore consume one protocol stream in strict
 * sequence.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class EliminationRacingDetail : Thrift.Protocol.TBase
  {
    private string _uuid;
    private int _round;
    /// <summary>
    /// Keyed by byte, so at most 256 distinct players can be held; a repeated key in the stream
    /// overwrites the earlier entry when read.
    /// </summary>
    private System.Collections.Generic.Dictionary<byte, EliminationRacingUser> _players;
    /// <summary>
    /// The four lists share one element type and identical read and write code; they differ only in
    /// field IDs 4 to 7.
    /// </summary>
    private System.Collections.Generic.List<EliminationRacingMatcher> _matcher8;
    private System.Collections.Generic.List<EliminationRacingMatcher> _matcher4;
    private System.Collections.Generic.List<EliminationRacingMatcher> _matcher2;
    private System.Collections.Generic.List<EliminationRacingMatcher> _matcher1;
    /// <summary>
    /// SecondRemain and WaitSeconds are plain 32-bit integers under IDs 8 and 9, written whenever
    /// flagged, including when 0.
    /// </summary>
    private int _secondRemain;
    private int _waitSeconds;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool uuid;
      public bool round;
      public bool players;
      public bool matcher8;
      public bool matcher4;
      public bool matcher2;
      public bool matcher1;
      public bool secondRemain;
      public bool waitSeconds;
    }

    /// <summary>
    /// Leaves every reference null and every flag false, so a fresh instance writes only the stop
    /// marker.
    /// </summary>
    public EliminationRacingDetail() {
    }

    public string Uuid
    {
      get
      {
        return _uuid;
      }
      set
      {
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    public int Round
    {
      get
      {
        return _round;
      }
      set
      {
        __isset.round = true;
        this._round = value;
      }
    }

    public System.Collections.Generic.Dictionary<byte, EliminationRacingUser> Players
    {
      get
      {
        return _players;
      }
      set
      {
        // Only the reference assignment raises the flag. Later changes to the dictionary's
        // contents need no new assignment, because Write reads the contents current at write time.
        __isset.players = true;
        this._players = value;
      }
    }

    public System.Collections.Generic.List<EliminationRacingMatcher> Matcher8
    {
      get
      {
        return _matcher8;
      }
      set
      {
        __isset.matcher8 = true;
        this._matcher8 = value;
      }
    }

    public System.Collections.Generic.List<EliminationRacingMatcher> Matcher4
    {
      get
      {
        return _matcher4;
      }
      set
      {
        __isset.matcher4 = true;
        this._matcher4 = value;
      }
    }

    public System.Collections.Generic.List<EliminationRacingMatcher> Matcher2
    {
      get
      {
        return _matcher2;
      }
      set
      {
        __isset.matcher2 = true;
        this._matcher2 = value;
      }
    }

    public System.Collections.Generic.List<EliminationRacingMatcher> Matcher1
    {
      get
      {
        return _matcher1;
      }
      set
      {
        __isset.matcher1 = true;
        this._matcher1 = value;
      }
    }

    public int SecondRemain
    {
      get
      {
        return _secondRemain;
      }
      set
      {
        __isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    public int WaitSeconds
    {
      get
      {
        return _waitSeconds;
      }
      set
      {
        __isset.waitSeconds = true;
        this._waitSeconds = value;
      }
    }

    /// <summary>
    /// Each collection is replaced, not merged: when field 3 to 7 arrives with the right container
    /// type, a fresh collection is assigned and any previous one is discarded. Fields absent from
    /// the stream leave existing values and flags untouched.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Round = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // The setter raises __isset.players before any entry is read, so even a map with
                // zero entries ends up flagged and is written back as an empty map.
                Players = new System.Collections.Generic.Dictionary<byte, EliminationRacingUser>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                // Each iteration reads one byte key and then a complete nested struct. The nested
                // Read consumes through that struct's stop and end markers, so the next iteration
                // starts exactly at the following key.
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  byte _key3;
                  EliminationRacingUser _val4;
                  _key3 = iprot.ReadByte();
                  _val4 = new EliminationRacingUser();
                  _val4.Read(iprot);
                  // Uses indexer assignment rather than Add, so a repeated key replaces the
                  // earlier user instead of throwing. Example: entries with keys 2, 5, 2 leave two
                  // entries, with key 2 holding the third user.
                  Players[_key3] = _val4;
                }
                // Closes the map after exactly _map1.Count entries; the loop bound comes from the
                // map header.
                iprot.ReadMapEnd();
              }
            } else { 
              // Reached when field 3 has a non-map type. Skip consumes the whole value so the next
              // field header lines up.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list on each read, so elements from an earlier Read on this instance are
                // discarded rather than appended to.
                Matcher8 = new System.Collections.Generic.List<EliminationRacingMatcher>();
                Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  EliminationRacingMatcher _elem7;
                  _elem7 = new EliminationRacingMatcher();
                  // Each element is a fresh EliminationRacingMatcher decoded in place. Its Read
                  // must consume exactly its own struct for the next element to line up.
                  _elem7.Read(iprot);
                  Matcher8.Add(_elem7);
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
                Matcher4 = new System.Collections.Generic.List<EliminationRacingMatcher>();
                // Same pattern as Matcher8, here for field 5; Matcher2 and Matcher1 repeat it for
                // IDs 6 and 7.
                Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  EliminationRacingMatcher _elem10;
                  _elem10 = new EliminationRacingMatcher();
                  _elem10.Read(iprot);
                  Matcher4.Add(_elem10);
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
                Matcher2 = new System.Collections.Generic.List<EliminationRacingMatcher>();
                Thrift.Protocol.TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  EliminationRacingMatcher _elem13;
                  _elem13 = new EliminationRacingMatcher();
                  _elem13.Read(iprot);
                  Matcher2.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Matcher1 = new System.Collections.Generic.List<EliminationRacingMatcher>();
                Thrift.Protocol.TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  EliminationRacingMatcher _elem16;
                  _elem16 = new EliminationRacingMatcher();
                  _elem16.Read(iprot);
                  Matcher1.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SecondRemain = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WaitSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 9, such as 10, are skipped in full.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EliminationRacingDetail");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null string or collection references are left out even when flagged, because the setters
      // raise the flag on any assignment, including null.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.round) {
        field.Name = "round";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Round);
        oprot.WriteFieldEnd();
      }
      if (Players != null && __isset.players) {
        field.Name = "players";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header announces Byte keys, Struct values and Players.Count entries. The loop
          // below writes exactly that many key/value pairs because it walks the same dictionary.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, Players.Count));
          foreach (byte _iter17 in Players.Keys)
          {
            oprot.WriteByte(_iter17);
            // Each value is written directly after its key, matching the key-then-struct order
            // that Read expects.
            Players[_iter17].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Matcher8 != null && __isset.matcher8) {
        field.Name = "matcher8";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type Struct and the current count. The elements follow
          // in list order, each framed by its own struct markers.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Matcher8.Count));
          foreach (EliminationRacingMatcher _iter18 in Matcher8)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Matcher4 != null && __isset.matcher4) {
        field.Name = "matcher4";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Matcher4.Count));
          foreach (EliminationRacingMatcher _iter19 in Matcher4)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Matcher2 != null && __isset.matcher2) {
        field.Name = "matcher2";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Matcher2.Count));
          foreach (EliminationRacingMatcher _iter20 in Matcher2)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Matcher1 != null && __isset.matcher1) {
        field.Name = "matcher1";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Matcher1.Count));
          foreach (EliminationRacingMatcher _iter21 in Matcher1)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      if (__isset.waitSeconds) {
        field.Name = "waitSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WaitSeconds);
        oprot.WriteFieldEnd();
      }
      // Only after all nine optional fields does the stop marker close the struct, ending the
      // reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Collections are appended as objects, so the text shows each collection's ToString result
    /// rather than its elements; a null Uuid adds no text.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EliminationRacingDetail(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(",Round: ");
      __sb.Append(Round);
      __sb.Append(",Players: ");
      __sb.Append(Players);
      __sb.Append(",Matcher8: ");
      __sb.Append(Matcher8);
      __sb.Append(",Matcher4: ");
      __sb.Append(Matcher4);
      __sb.Append(",Matcher2: ");
      __sb.Append(Matcher2);
      __sb.Append(",Matcher1: ");
      __sb.Append(Matcher1);
      __sb.Append(",SecondRemain: ");
      __sb.Append(SecondRemain);
      __sb.Append(",WaitSeconds: ");
      __sb.Append(WaitSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
