/*
 * Decodes and encodes a Thrift response made of twelve optional fields: five lists of
 * SimpleChallegeBean (ids 1–5), two lists of ChallengeDetail (ids 6–7), four 32-bit counters (ids
 * 8–11) and a string-to-int map (id 12). Every property setter raises its own flag in __isset, and
 * Write consults those flags to decide which fields go on the wire; collection fields also need a
 * non-null value. Read assigns through the setters, replacing any collection with a freshly built
 * one, and hands each list element to the element type's own Read or Write on the same protocol.
 * Fields missing from the incoming data keep whatever the instance held before.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class RspChallengeList : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The five SimpleChallegeBean lists are wire fields 1 to 5 in declaration order. Each one is
    /// null until it is assigned or read.
    /// </summary>
    private System.Collections.Generic.List<SimpleChallegeBean> _friendDefense;
    private System.Collections.Generic.List<SimpleChallegeBean> _friendFight;
    private System.Collections.Generic.List<SimpleChallegeBean> _friendIdle;
    private System.Collections.Generic.List<SimpleChallegeBean> _randomDefense;
    private System.Collections.Generic.List<SimpleChallegeBean> _randomIdle;
    /// <summary>
    /// ChallengeDetail lists are wire fields 6 and 7. They are encoded as lists of structs, just
    /// like fields 1 to 5.
    /// </summary>
    private System.Collections.Generic.List<ChallengeDetail> _friendHistory;
    private System.Collections.Generic.List<ChallengeDetail> _randomHistory;
    /// <summary>
    /// Plain 32-bit counters are wire fields 8 to 11. Unlike the collections they default to 0, so
    /// only the __isset flags tell an unset value apart from an explicit 0.
    /// </summary>
    private int _opponentLeft;
    private int _friendOpponentLeft;
    private int _playerPointAward;
    private int _friendPointAward;
    /// <summary>
    /// Wire field 12 is a map from string keys to 32-bit values. It is null until assigned or read.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, int> _restTimes;

    /// <summary>
    /// One flag per field, all false in a new instance. Setters raise them and nothing in this
    /// class lowers them, so once a field is assigned it stays eligible for Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool friendDefense;
      public bool friendFight;
      public bool friendIdle;
      public bool randomDefense;
      public bool randomIdle;
      public bool friendHistory;
      public bool randomHistory;
      public bool opponentLeft;
      public bool friendOpponentLeft;
      public bool playerPointAward;
      public bool friendPointAward;
      public bool restTimes;
    }

    public RspChallengeList() {
    }

    /// <summary>
    /// Assigning null still raises the flag. Write nevertheless skips the field, because it also
    /// tests the value for null.
    /// </summary>
    public System.Collections.Generic.List<SimpleChallegeBean> FriendDefense
    {
      get
      {
        return _friendDefense;
      }
      set
      {
        __isset.friendDefense = true;
        this._friendDefense = value;
      }
    }

    public System.Collections.Generic.List<SimpleChallegeBean> FriendFight
    {
      get
      {
        return _friendFight;
      }
      set
      {
        __isset.friendFight = true;
        this._friendFight = value;
      }
    }

    public System.Collections.Generic.List<SimpleChallegeBean> FriendIdle
    {
      get
      {
        return _friendIdle;
      }
      set
      {
        __isset.friendIdle = true;
        this._friendIdle = value;
      }
    }

    public System.Collections.Generic.List<SimpleChallegeBean> RandomDefense
    {
      get
      {
        return _randomDefense;
      }
      set
      {
        __isset.randomDefense = true;
        this._randomDefense = value;
      }
    }

    public System.Collections.Generic.List<SimpleChallegeBean> RandomIdle
    {
      get
      {
        return _randomIdle;
      }
      set
      {
        __isset.randomIdle = true;
        this._randomIdle = value;
      }
    }

    public System.Collections.Generic.List<ChallengeDetail> FriendHistory
    {
      get
      {
        return _friendHistory;
      }
      set
      {
        __isset.friendHistory = true;
        this._friendHistory = value;
      }
    }

    public System.Collections.Generic.List<ChallengeDetail> RandomHistory
    {
      get
      {
        return _randomHistory;
      }
      set
      {
        __isset.randomHistory = true;
        this._randomHistory = value;
      }
    }

    /// <summary>
    /// Setting 0 raises the flag, so Write emits an explicit 0 rather than omitting the field.
    /// </summary>
    public int OpponentLeft
    {
      get
      {
        return _opponentLeft;
      }
      set
      {
        __isset.opponentLeft = true;
        this._opponentLeft = value;
      }
    }

    public int FriendOpponentLeft
    {
      get
      {
        return _friendOpponentLeft;
      }
      set
      {
        __isset.friendOpponentLeft = true;
        this._friendOpponentLeft = value;
      }
    }

    public int PlayerPointAward
    {
      get
      {
        return _playerPointAward;
      }
      set
      {
        __isset.playerPointAward = true;
        this._playerPointAward = value;
      }
    }

    public int FriendPointAward
    {
      get
      {
        return _friendPointAward;
      }
      set
      {
        __isset.friendPointAward = true;
        this._friendPointAward = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's dictionary reference itself, so later changes to that
    /// dictionary show up in the next Write.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> RestTimes
    {
      get
      {
        return _restTimes;
      }
      set
      {
        __isset.restTimes = true;
        this._restTimes = value;
      }
    }

    /// <summary>
    /// Reads field headers until the stop marker and dispatches on field id. Each known id also
    /// checks the wire type, so a field with an expected id but the wrong type is skipped rather
    /// than misread.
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
          // Field 1 is accepted only as a List. The element type recorded in the list header is
          // not consulted; each element is decoded as a SimpleChallegeBean.
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one, so if id 1 appears twice only the later
                // list survives. An empty wire list still yields an empty, non-null list with its
                // flag raised.
                FriendDefense = new System.Collections.Generic.List<SimpleChallegeBean>();
                // The count from the list header drives the loop, and each element is a fresh
                // SimpleChallegeBean that reads its own struct from the stream. For example, a
                // header with count 3 reads three structs before ReadListEnd.
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  SimpleChallegeBean _elem3;
                  _elem3 = new SimpleChallegeBean();
                  _elem3.Read(iprot);
                  FriendDefense.Add(_elem3);
                }
                // ReadListEnd closes the list before ReadFieldEnd closes the field, and these
                // calls must stay in this nesting order.
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                FriendFight = new System.Collections.Generic.List<SimpleChallegeBean>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  SimpleChallegeBean _elem6;
                  _elem6 = new SimpleChallegeBean();
                  _elem6.Read(iprot);
                  FriendFight.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                FriendIdle = new System.Collections.Generic.List<SimpleChallegeBean>();
                Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  SimpleChallegeBean _elem9;
                  _elem9 = new SimpleChallegeBean();
                  _elem9.Read(iprot);
                  FriendIdle.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The random-opponent lists (ids 4 and 5) decode the same way as the friend lists;
                // only the target property changes.
                RandomDefense = new System.Collections.Generic.List<SimpleChallegeBean>();
                Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  SimpleChallegeBean _elem12;
                  _elem12 = new SimpleChallegeBean();
                  _elem12.Read(iprot);
                  RandomDefense.Add(_elem12);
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
                RandomIdle = new System.Collections.Generic.List<SimpleChallegeBean>();
                Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  SimpleChallegeBean _elem15;
                  _elem15 = new SimpleChallegeBean();
                  _elem15.Read(iprot);
                  RandomIdle.Add(_elem15);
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
                // History lists hold ChallengeDetail elements, but decoding follows the same
                // count-driven loop as the bean lists above.
                FriendHistory = new System.Collections.Generic.List<ChallengeDetail>();
                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  ChallengeDetail _elem18;
                  _elem18 = new ChallengeDetail();
                  _elem18.Read(iprot);
                  FriendHistory.Add(_elem18);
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
                RandomHistory = new System.Collections.Generic.List<ChallengeDetail>();
                Thrift.Protocol.TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  ChallengeDetail _elem21;
                  _elem21 = new ChallengeDetail();
                  _elem21.Read(iprot);
                  RandomHistory.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // Counters are read only when the wire type is I32. Any other type is skipped, and the
            // previous value and flag stay as they were.
            if (field.Type == Thrift.Protocol.TType.I32) {
              OpponentLeft = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FriendOpponentLeft = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PlayerPointAward = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FriendPointAward = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            // The map header supplies the entry count. Each entry is a string key followed by an
            // I32 value, read in that order.
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                RestTimes = new System.Collections.Generic.Dictionary<string, int>();
                Thrift.Protocol.TMap _map22 = iprot.ReadMapBegin();
                for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
                {
                  string _key24;
                  int _val25;
                  _key24 = iprot.ReadString();
                  _val25 = iprot.ReadI32();
                  // Indexer assignment, rather than Add, means a repeated key does not throw; the
                  // later value wins. For example, the entries ("a",1) and ("a",5) leave
                  // RestTimes["a"] equal to 5, with one entry.
                  RestTimes[_key24] = _val25;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Any id outside 1 to 12 lands here and is skipped by its wire type, so the stream
            // stays aligned.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the set fields in ascending id order, each framed by WriteFieldBegin and
    /// WriteFieldEnd, and then the stop marker that Read uses to end its loop. One TField instance
    /// is reused, with its name, type and id overwritten before each header.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspChallengeList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions matter. A null list is skipped even when its flag is set, which keeps
      // Count and foreach away from a null reference.
      if (FriendDefense != null && __isset.friendDefense) {
        field.Name = "friendDefense";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares element type Struct and the current Count before the elements
          // follow. For example, a list of two beans writes a header with count 2, then two nested
          // structs; changing the list during the foreach throws InvalidOperationException.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FriendDefense.Count));
          foreach (SimpleChallegeBean _iter26 in FriendDefense)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FriendFight != null && __isset.friendFight) {
        field.Name = "friendFight";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FriendFight.Count));
          foreach (SimpleChallegeBean _iter27 in FriendFight)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FriendIdle != null && __isset.friendIdle) {
        field.Name = "friendIdle";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FriendIdle.Count));
          foreach (SimpleChallegeBean _iter28 in FriendIdle)
          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandomDefense != null && __isset.randomDefense) {
        field.Name = "randomDefense";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RandomDefense.Count));
          foreach (SimpleChallegeBean _iter29 in RandomDefense)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandomIdle != null && __isset.randomIdle) {
        field.Name = "randomIdle";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RandomIdle.Count));
          foreach (SimpleChallegeBean _iter30 in RandomIdle)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // History lists are written the same way, with each ChallengeDetail element writing itself.
      if (FriendHistory != null && __isset.friendHistory) {
        field.Name = "friendHistory";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FriendHistory.Count));
          foreach (ChallengeDetail _iter31 in FriendHistory)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandomHistory != null && __isset.randomHistory) {
        field.Name = "randomHistory";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RandomHistory.Count));
          foreach (ChallengeDetail _iter32 in RandomHistory)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Counters are gated by their flag alone, since an int cannot be null. An unset counter is
      // omitted entirely, so a fresh receiving instance reads it as 0 with its flag false.
      if (__isset.opponentLeft) {
        field.Name = "opponentLeft";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentLeft);
        oprot.WriteFieldEnd();
      }
      if (__isset.friendOpponentLeft) {
        field.Name = "friendOpponentLeft";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FriendOpponentLeft);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerPointAward) {
        field.Name = "playerPointAward";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerPointAward);
        oprot.WriteFieldEnd();
      }
      if (__isset.friendPointAward) {
        field.Name = "friendPointAward";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FriendPointAward);
        oprot.WriteFieldEnd();
      }
      if (RestTimes != null && __isset.restTimes) {
        field.Name = "restTimes";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The map header records key type String, value type I32 and the entry count. Read
          // depends on this order, reading a string and then an I32 for each entry.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, RestTimes.Count));
          // Each value is looked up by key during the key enumeration. Entry order follows the
          // dictionary's enumeration order, which Read does not rely on because it stores entries
          // by key.
          foreach (string _iter33 in RestTimes.Keys)
          {
            oprot.WriteString(_iter33);
            oprot.WriteI32(RestTimes[_iter33]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when no field is set. Read decodes such a struct into a
      // fresh instance whose flags all stay false.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all twelve properties regardless of their flags. Counters show 0 when unset, and a
    /// null collection appends nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspChallengeList(");
      __sb.Append("FriendDefense: ");
      __sb.Append(FriendDefense);
      __sb.Append(",FriendFight: ");
      __sb.Append(FriendFight);
      __sb.Append(",FriendIdle: ");
      __sb.Append(FriendIdle);
      __sb.Append(",RandomDefense: ");
      __sb.Append(RandomDefense);
      __sb.Append(",RandomIdle: ");
      __sb.Append(RandomIdle);
      __sb.Append(",FriendHistory: ");
      __sb.Append(FriendHistory);
      __sb.Append(",RandomHistory: ");
      __sb.Append(RandomHistory);
      __sb.Append(",OpponentLeft: ");
      __sb.Append(OpponentLeft);
      __sb.Append(",FriendOpponentLeft: ");
      __sb.Append(FriendOpponentLeft);
      __sb.Append(",PlayerPointAward: ");
      __sb.Append(PlayerPointAward);
      __sb.Append(",FriendPointAward: ");
      __sb.Append(FriendPointAward);
      __sb.Append(",RestTimes: ");
      __sb.Append(RestTimes);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
