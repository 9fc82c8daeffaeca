/*
 * Carries a set of up to 29 optional values, from nested structs and lists to plain ints and
 * flags, and converts them to and from a Thrift protocol stream. Each property setter records in
 * the shared __isset flags that its value was supplied. Write checks those flags, plus a null
 * check for reference types, to decide which fields go on the wire. Read sets the flags through
 * the same setters as it decodes. Read accepts fields in any order and skips unknown IDs or
 * mismatched types, while Write emits them in ascending ID order followed by a stop marker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  /// <summary>
  /// Implements TBase so generic Thrift code can call Read and Write on it. Every field is
  /// optional: a new instance has all flags false and all members at their defaults, so a freshly
  /// constructed object writes as an empty struct.
  /// </summary>
  [Serializable]
  public class ResponseInit : TBase
  {
    /// <summary>
    /// Backing fields for the properties below. Assigning one directly skips __isset, so a value
    /// stored here without going through its property is not serialized by Write.
    /// </summary>
    private UserInfo _user;
    private ResponseGarage _garage;
    /// <summary>
    /// Value-type fields like this one default to 0 or false. Only the matching __isset flag tells
    /// a received zero apart from a field that never arrived.
    /// </summary>
    private int _oilRecoverPeriod;
    private int _oilRemainRecoverTime;
    private ResponseGuildInfo _guildInfo;
    private Lantevan.Jallabex.Protocol.GameData.ServerGameData _serverGameData;
    private bool _hasTaskCompleted;
    private PublishGuildAward _publishGuild;
    private List<ProclaimInfo> _proclaimList;
    private GiftPackages _giftPackages;
    private DiscountInfo _discountInfo;
    private PrivateInform _inform;
    private int _dailyAwardSecondRemain;
    /// <summary>
    /// Two-level map: an int key selects an inner map from byte keys to SimpleEliminatinInfo
    /// structs, matching the nested map layout that Read and Write handle for field 14.
    /// </summary>
    private Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>> _racingReminder;
    private List<bool> _hasUserDaySort;
    private bool _hasGuildWeekSort;
    private int _totalMatesNeedCnt;
    private UserLadderUpAward _ladderAward;
    private bool _hasLadderAward;
    private bool _hasMark;
    private Lantevan.JallaBex.Protocol.Common.StoreActionAward _actionAward;
    private List<IAPGiftItem> _iapGiftItems;
    private BagInit _bagInit;
    private List<bool> _hasUserWeekSort;
    private List<NPCEntry> _npcProgress;
    private short _changeNameGold;
    /// <summary>
    /// A set, so duplicate bytes collapse to one entry when read.
    /// </summary>
    private THashSet<byte> _completeCourse;
    private bool _actTaskAvailable;
    private bool _hasActTaskCompleted;

    /// <summary>
    /// One flag per field, named after that field, recording whether a value was supplied. Because
    /// Isset is a struct, a copy taken from __isset is independent of this instance.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool user;
      public bool garage;
      public bool oilRecoverPeriod;
      public bool oilRemainRecoverTime;
      public bool guildInfo;
      public bool serverGameData;
      public bool hasTaskCompleted;
      public bool publishGuild;
      public bool proclaimList;
      public bool giftPackages;
      public bool discountInfo;
      public bool inform;
      public bool dailyAwardSecondRemain;
      public bool racingReminder;
      public bool hasUserDaySort;
      public bool hasGuildWeekSort;
      public bool totalMatesNeedCnt;
      public bool ladderAward;
      public bool hasLadderAward;
      public bool hasMark;
      public bool actionAward;
      public bool iapGiftItems;
      public bool bagInit;
      public bool hasUserWeekSort;
      public bool npcProgress;
      public bool changeNameGold;
      public bool completeCourse;
      public bool actTaskAvailable;
      public bool hasActTaskCompleted;
    }

    /// <summary>
    /// Public, so callers can clear a flag to stop Write from emitting a field without changing its
    /// value. Read and every setter set flags, but nothing in this class clears them.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every field at its default and every flag false. Values arrive either from Read or
    /// from the setters.
    /// </summary>
    public ResponseInit()
    {
    }

    /// <summary>
    /// Each property follows the same pattern: the getter returns the backing field, and the setter
    /// stores the value and marks it present. Assigning null still sets the flag, but Write also
    /// needs a non-null reference for reference-typed fields, so a null User is simply left out.
    /// </summary>
    public UserInfo User
    {
      get
      {
        return _user;
      }
      set
      {
        __isset.user = true;
        this._user = value;
      }
    }

    public ResponseGarage Garage
    {
      get
      {
        return _garage;
      }
      set
      {
        __isset.garage = true;
        this._garage = value;
      }
    }

    /// <summary>
    /// For int, short and bool properties, setting any value, including 0 or false, marks the field
    /// present, and Write then emits it unconditionally.
    /// </summary>
    public int OilRecoverPeriod
    {
      get
      {
        return _oilRecoverPeriod;
      }
      set
      {
        __isset.oilRecoverPeriod = true;
        this._oilRecoverPeriod = value;
      }
    }

    public int OilRemainRecoverTime
    {
      get
      {
        return _oilRemainRecoverTime;
      }
      set
      {
        __isset.oilRemainRecoverTime = true;
        this._oilRemainRecoverTime = value;
      }
    }

    public ResponseGuildInfo GuildInfo
    {
      get
      {
        return _guildInfo;
      }
      set
      {
        __isset.guildInfo = true;
        this._guildInfo = value;
      }
    }

    public Lantevan.Jallabex.Protocol.GameData.ServerGameData ServerGameData
    {
      get
      {
        return _serverGameData;
      }
      set
      {
        __isset.serverGameData = true;
        this._serverGameData = value;
      }
    }

    public bool HasTaskCompleted
    {
      get
      {
        return _hasTaskCompleted;
      }
      set
      {
        __isset.hasTaskCompleted = true;
        this._hasTaskCompleted = value;
      }
    }

    public PublishGuildAward PublishGuild
    {
      get
      {
        return _publishGuild;
      }
      set
      {
        __isset.publishGuild = true;
        this._publishGuild = value;
      }
    }

    public List<ProclaimInfo> ProclaimList
    {
      get
      {
        return _proclaimList;
      }
      set
      {
        __isset.proclaimList = true;
        this._proclaimList = value;
      }
    }

    public GiftPackages GiftPackages
    {
      get
      {
        return _giftPackages;
      }
      set
      {
        __isset.giftPackages = true;
        this._giftPackages = value;
      }
    }

    public DiscountInfo DiscountInfo
    {
      get
      {
        return _discountInfo;
      }
      set
      {
        __isset.discountInfo = true;
        this._discountInfo = value;
      }
    }

    public PrivateInform Inform
    {
      get
      {
        return _inform;
      }
      set
      {
        __isset.inform = true;
        this._inform = value;
      }
    }

    public int DailyAwardSecondRemain
    {
      get
      {
        return _dailyAwardSecondRemain;
      }
      set
      {
        __isset.dailyAwardSecondRemain = true;
        this._dailyAwardSecondRemain = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's dictionary reference, so later changes the caller makes to
    /// that dictionary are seen by Write.
    /// </summary>
    public Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>> RacingReminder
    {
      get
      {
        return _racingReminder;
      }
      set
      {
        __isset.racingReminder = true;
        this._racingReminder = value;
      }
    }

    public List<bool> HasUserDaySort
    {
      get
      {
        return _hasUserDaySort;
      }
      set
      {
        __isset.hasUserDaySort = true;
        this._hasUserDaySort = value;
      }
    }

    public bool HasGuildWeekSort
    {
      get
      {
        return _hasGuildWeekSort;
      }
      set
      {
        __isset.hasGuildWeekSort = true;
        this._hasGuildWeekSort = value;
      }
    }

    public int TotalMatesNeedCnt
    {
      get
      {
        return _totalMatesNeedCnt;
      }
      set
      {
        __isset.totalMatesNeedCnt = true;
        this._totalMatesNeedCnt = value;
      }
    }

    public UserLadderUpAward LadderAward
    {
      get
      {
        return _ladderAward;
      }
      set
      {
        __isset.ladderAward = true;
        this._ladderAward = value;
      }
    }

    public bool HasLadderAward
    {
      get
      {
        return _hasLadderAward;
      }
      set
      {
        __isset.hasLadderAward = true;
        this._hasLadderAward = value;
      }
    }

    public bool HasMark
    {
      get
      {
        return _hasMark;
      }
      set
      {
        __isset.hasMark = true;
        this._hasMark = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.StoreActionAward ActionAward
    {
      get
      {
        return _actionAward;
      }
      set
      {
        __isset.actionAward = true;
        this._actionAward = value;
      }
    }

    public List<IAPGiftItem> IapGiftItems
    {
      get
      {
        return _iapGiftItems;
      }
      set
      {
        __isset.iapGiftItems = true;
        this._iapGiftItems = value;
      }
    }

    public BagInit BagInit
    {
      get
      {
        return _bagInit;
      }
      set
      {
        __isset.bagInit = true;
        this._bagInit = value;
      }
    }

    public List<bool> HasUserWeekSort
    {
      get
      {
        return _hasUserWeekSort;
      }
      set
      {
        __isset.hasUserWeekSort = true;
        this._hasUserWeekSort = value;
      }
    }

    public List<NPCEntry> NpcProgress
    {
      get
      {
        return _npcProgress;
      }
      set
      {
        __isset.npcProgress = true;
        this._npcProgress = value;
      }
    }

    public short ChangeNameGold
    {
      get
      {
        return _changeNameGold;
      }
      set
      {
        __isset.changeNameGold = true;
        this._changeNameGold = value;
      }
    }

    /// <summary>
    /// Returns the set itself, so elements a caller adds after assignment are written too; the flag
    /// is already set by then.
    /// </summary>
    public THashSet<byte> CompleteCourse
    {
      get
      {
        return _completeCourse;
      }
      set
      {
        __isset.completeCourse = true;
        this._completeCourse = value;
      }
    }

    public bool ActTaskAvailable
    {
      get
      {
        return _actTaskAvailable;
      }
      set
      {
        __isset.actTaskAvailable = true;
        this._actTaskAvailable = value;
      }
    }

    public bool HasActTaskCompleted
    {
      get
      {
        return _hasActTaskCompleted;
      }
      set
      {
        __isset.hasActTaskCompleted = true;
        this._hasActTaskCompleted = value;
      }
    }

    /// <summary>
    /// Decodes one struct from iprot into this instance. It loops over field headers until the stop
    /// marker and dispatches on field ID. A field with an unknown ID, or whose wire type doesn't
    /// match the expected type, is skipped with TProtocolUtil.Skip so the stream stays aligned.
    /// Fields missing from the stream keep the value and flag the instance already had, so reusing
    /// an instance across Read calls can carry over earlier values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each field header carries the ID and wire type, and dispatch below uses only those two.
        TField field = iprot.ReadFieldBegin();
        // TType.Stop marks the end of this struct's fields. Breaking here lets ReadStructEnd below
        // match the ReadStructBegin above.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The type check protects against a peer that uses ID 1 for a different kind of value.
            // Reading such a value as a struct would misparse every byte that follows.
            if (field.Type == TType.Struct) {
              // Assigning through the property sets the flag before the nested struct reads itself
              // from the same protocol, consuming its own fields and stop marker.
              User = new UserInfo();
              User.Read(iprot);
            } else { 
              // Skip consumes the whole value, including any nested content, so the next
              // ReadFieldBegin lands on the following header. The property and its flag stay as
              // they were.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Garage = new ResponseGarage();
              Garage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // I32 values go straight into the property, which also sets the flag.
            if (field.Type == TType.I32) {
              OilRecoverPeriod = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              OilRemainRecoverTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              GuildInfo = new ResponseGuildInfo();
              GuildInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ServerGameData = new Lantevan.Jallabex.Protocol.GameData.ServerGameData();
              ServerGameData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              HasTaskCompleted = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              PublishGuild = new PublishGuildAward();
              PublishGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so if field 9 appears twice only the last
                // occurrence's elements remain. The header's count drives the loop, and a count of
                // 0 gives an empty list that is still marked present.
                ProclaimList = new List<ProclaimInfo>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ProclaimInfo _elem2 = new ProclaimInfo();
                  _elem2 = new ProclaimInfo();
                  _elem2.Read(iprot);
                  ProclaimList.Add(_elem2);
                }
                // Closes the list after exactly the number of elements its header declared.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              GiftPackages = new GiftPackages();
              GiftPackages.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              DiscountInfo = new DiscountInfo();
              DiscountInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              Inform = new PrivateInform();
              Inform.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              DailyAwardSecondRemain = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              {
                // Decodes a map of maps. For each outer entry the int key is read first, then a
                // complete inner map: its header, byte keys each followed by a struct, and its end
                // marker.
                RacingReminder = new Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  int _key5;
                  Dictionary<byte, SimpleEliminatinInfo> _val6;
                  // The outer key must be read before the inner map header, because that is the
                  // order Write emits them in.
                  _key5 = iprot.ReadI32();
                  {
                    _val6 = new Dictionary<byte, SimpleEliminatinInfo>();
                    TMap _map7 = iprot.ReadMapBegin();
                    for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                    {
                      byte _key9;
                      SimpleEliminatinInfo _val10;
                      _key9 = iprot.ReadByte();
                      _val10 = new SimpleEliminatinInfo();
                      _val10.Read(iprot);
                      // Uses indexer assignment, not Add, so a duplicate key in the stream
                      // overwrites the earlier entry instead of throwing. For example, inner keys
                      // 2, 5, 2 give two entries, with the last value stored for 2.
                      _val6[_key9] = _val10;
                    }
                    iprot.ReadMapEnd();
                  }
                  // The same overwrite rule applies to repeated outer keys.
                  RacingReminder[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                // Elements are appended in stream order, so the sender's positions are kept.
                HasUserDaySort = new List<bool>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  bool _elem13 = false;
                  _elem13 = iprot.ReadBool();
                  HasUserDaySort.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              HasGuildWeekSort = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              TotalMatesNeedCnt = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              LadderAward = new UserLadderUpAward();
              LadderAward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Bool) {
              HasLadderAward = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Bool) {
              HasMark = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              ActionAward = new Lantevan.JallaBex.Protocol.Common.StoreActionAward();
              ActionAward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                IapGiftItems = new List<IAPGiftItem>();
                TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  IAPGiftItem _elem16 = new IAPGiftItem();
                  _elem16 = new IAPGiftItem();
                  _elem16.Read(iprot);
                  IapGiftItems.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              BagInit = new BagInit();
              BagInit.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            // Same layout as field 15: a list of booleans kept in sender order.
            if (field.Type == TType.List) {
              {
                HasUserWeekSort = new List<bool>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                {
                  bool _elem19 = false;
                  _elem19 = iprot.ReadBool();
                  HasUserWeekSort.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                NpcProgress = new List<NPCEntry>();
                TList _list20 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                {
                  NPCEntry _elem22 = new NPCEntry();
                  _elem22 = new NPCEntry();
                  _elem22.Read(iprot);
                  NpcProgress.Add(_elem22);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            // Field 26 is a 16-bit value, so it is matched against TType.I16, not I32. A sender
            // that writes it as I32 would have it skipped.
            if (field.Type == TType.I16) {
              ChangeNameGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Set) {
              {
                // THashSet.Add ignores repeats. A set header counting three elements 4, 4, 9
                // leaves two entries, and Write will then report a count of 2.
                CompleteCourse = new THashSet<byte>();
                TSet _set23 = iprot.ReadSetBegin();
                for( int _i24 = 0; _i24 < _set23.Count; ++_i24)
                {
                  byte _elem25 = 0;
                  _elem25 = iprot.ReadByte();
                  CompleteCourse.Add(_elem25);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Bool) {
              ActTaskAvailable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.Bool) {
              HasActTaskCompleted = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so this reader accepts messages carrying fields this class
          // lacks.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, whether it was read or skipped, to close the header opened by
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the instance to oprot as struct ResponseInit. Fields are written in ascending ID
    /// order, each only when its flag is set and, for reference types, when the value is non-null.
    /// Each field is bracketed by WriteFieldBegin and WriteFieldEnd, and the struct ends with a
    /// stop marker so that Read's loop terminates.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ResponseInit");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and every block overwrites its Name, Type and ID before
      // WriteFieldBegin. Any new block must set all three.
      TField field = new TField();
      // Both checks are needed: with the flag alone, Write would be called on null when a caller
      // had assigned null to User.
      if (User != null && __isset.user) {
        field.Name = "user";
        // The type and ID written here must agree with case 1 in Read, which skips field 1 unless
        // it is a struct.
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        User.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Garage != null && __isset.garage) {
        field.Name = "garage";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Garage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value-type fields need only the flag, so a 0 that was set explicitly is still written.
      if (__isset.oilRecoverPeriod) {
        field.Name = "oilRecoverPeriod";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OilRecoverPeriod);
        oprot.WriteFieldEnd();
      }
      if (__isset.oilRemainRecoverTime) {
        field.Name = "oilRemainRecoverTime";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OilRemainRecoverTime);
        oprot.WriteFieldEnd();
      }
      if (GuildInfo != null && __isset.guildInfo) {
        field.Name = "guildInfo";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        GuildInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerGameData != null && __isset.serverGameData) {
        field.Name = "serverGameData";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ServerGameData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasTaskCompleted) {
        field.Name = "hasTaskCompleted";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasTaskCompleted);
        oprot.WriteFieldEnd();
      }
      if (PublishGuild != null && __isset.publishGuild) {
        field.Name = "publishGuild";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        PublishGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ProclaimList != null && __isset.proclaimList) {
        field.Name = "proclaimList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares the element type and count before the elements. The count
          // comes from ProclaimList.Count and must equal the number of element writes that follow.
          oprot.WriteListBegin(new TList(TType.Struct, ProclaimList.Count));
          foreach (ProclaimInfo _iter26 in ProclaimList)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GiftPackages != null && __isset.giftPackages) {
        field.Name = "giftPackages";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        GiftPackages.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DiscountInfo != null && __isset.discountInfo) {
        field.Name = "discountInfo";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        DiscountInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inform != null && __isset.inform) {
        field.Name = "inform";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        Inform.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.dailyAwardSecondRemain) {
        field.Name = "dailyAwardSecondRemain";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyAwardSecondRemain);
        oprot.WriteFieldEnd();
      }
      if (RacingReminder != null && __isset.racingReminder) {
        field.Name = "racingReminder";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares int keys and map values. Entries follow in the dictionary's
          // enumeration order, which Read does not depend on.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, RacingReminder.Count));
          foreach (int _iter27 in RacingReminder.Keys)
          {
            oprot.WriteI32(_iter27);
            {
              // Each outer value needs its own inner header, with byte keys, struct values and its
              // own count, closed by the WriteMapEnd below.
              oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, RacingReminder[_iter27].Count));
              foreach (byte _iter28 in RacingReminder[_iter27].Keys)
              {
                oprot.WriteByte(_iter28);
                // Each key is written directly before its value, and Read pairs them only if they
                // sit next to each other in that order.
                RacingReminder[_iter27][_iter28].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HasUserDaySort != null && __isset.hasUserDaySort) {
        field.Name = "hasUserDaySort";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Bool, HasUserDaySort.Count));
          foreach (bool _iter29 in HasUserDaySort)
          {
            oprot.WriteBool(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.hasGuildWeekSort) {
        field.Name = "hasGuildWeekSort";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasGuildWeekSort);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalMatesNeedCnt) {
        field.Name = "totalMatesNeedCnt";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalMatesNeedCnt);
        oprot.WriteFieldEnd();
      }
      if (LadderAward != null && __isset.ladderAward) {
        field.Name = "ladderAward";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        LadderAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasLadderAward) {
        field.Name = "hasLadderAward";
        field.Type = TType.Bool;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasLadderAward);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasMark) {
        field.Name = "hasMark";
        field.Type = TType.Bool;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasMark);
        oprot.WriteFieldEnd();
      }
      if (ActionAward != null && __isset.actionAward) {
        field.Name = "actionAward";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        ActionAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (IapGiftItems != null && __isset.iapGiftItems) {
        field.Name = "iapGiftItems";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, IapGiftItems.Count));
          foreach (IAPGiftItem _iter30 in IapGiftItems)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BagInit != null && __isset.bagInit) {
        field.Name = "bagInit";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        BagInit.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Bool lists write each element with WriteBool after a header of element type Bool, matching
      // the ReadBool loop in case 24.
      if (HasUserWeekSort != null && __isset.hasUserWeekSort) {
        field.Name = "hasUserWeekSort";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Bool, HasUserWeekSort.Count));
          foreach (bool _iter31 in HasUserWeekSort)
          {
            oprot.WriteBool(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NpcProgress != null && __isset.npcProgress) {
        field.Name = "npcProgress";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NpcProgress.Count));
          foreach (NPCEntry _iter32 in NpcProgress)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Written as I16 to match the short property and case 26 in Read.
      if (__isset.changeNameGold) {
        field.Name = "changeNameGold";
        field.Type = TType.I16;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ChangeNameGold);
        oprot.WriteFieldEnd();
      }
      if (CompleteCourse != null && __isset.completeCourse) {
        field.Name = "completeCourse";
        field.Type = TType.Set;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          // The set's count is taken after duplicates have already collapsed, so it matches the
          // elements enumerated below.
          oprot.WriteSetBegin(new TSet(TType.Byte, CompleteCourse.Count));
          foreach (byte _iter33 in CompleteCourse)
          {
            oprot.WriteByte(_iter33);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.actTaskAvailable) {
        field.Name = "actTaskAvailable";
        field.Type = TType.Bool;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ActTaskAvailable);
        oprot.WriteFieldEnd();
      }
      // The highest ID is 29. Adding a field needs a backing field, an Isset flag, a property, a
      // Read case and a block here in ID order.
      if (__isset.hasActTaskCompleted) {
        field.Name = "hasActTaskCompleted";
        field.Type = TType.Bool;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasActTaskCompleted);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list. Without it, Read's loop would run into whatever
      // follows in the stream.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line description listing every field in ID order. It ignores the __isset flags,
    /// so unset values show as their defaults.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ResponseInit(");
      __sb.Append("User: ");
      // Nested structs print through their own ToString, with <null> for a missing reference.
      __sb.Append(User== null ? "<null>" : User.ToString());
      __sb.Append(",Garage: ");
      __sb.Append(Garage== null ? "<null>" : Garage.ToString());
      __sb.Append(",OilRecoverPeriod: ");
      __sb.Append(OilRecoverPeriod);
      __sb.Append(",OilRemainRecoverTime: ");
      __sb.Append(OilRemainRecoverTime);
      __sb.Append(",GuildInfo: ");
      __sb.Append(GuildInfo== null ? "<null>" : GuildInfo.ToString());
      __sb.Append(",ServerGameData: ");
      __sb.Append(ServerGameData== null ? "<null>" : ServerGameData.ToString());
      __sb.Append(",HasTaskCompleted: ");
      __sb.Append(HasTaskCompleted);
      __sb.Append(",PublishGuild: ");
      __sb.Append(PublishGuild== null ? "<null>" : PublishGuild.ToString());
      __sb.Append(",ProclaimList: ");
      // Collections are appended through their own ToString, with no per-element formatting here.
      // A null collection appends nothing.
      __sb.Append(ProclaimList);
      __sb.Append(",GiftPackages: ");
      __sb.Append(GiftPackages== null ? "<null>" : GiftPackages.ToString());
      __sb.Append(",DiscountInfo: ");
      __sb.Append(DiscountInfo== null ? "<null>" : DiscountInfo.ToString());
      __sb.Append(",Inform: ");
      __sb.Append(Inform== null ? "<null>" : Inform.ToString());
      __sb.Append(",DailyAwardSecondRemain: ");
      __sb.Append(DailyAwardSecondRemain);
      __sb.Append(",RacingReminder: ");
      __sb.Append(RacingReminder);
      __sb.Append(",HasUserDaySort: ");
      __sb.Append(HasUserDaySort);
      __sb.Append(",HasGuildWeekSort: ");
      __sb.Append(HasGuildWeekSort);
      __sb.Append(",TotalMatesNeedCnt: ");
      __sb.Append(TotalMatesNeedCnt);
      __sb.Append(",LadderAward: ");
      __sb.Append(LadderAward== null ? "<null>" : LadderAward.ToString());
      __sb.Append(",HasLadderAward: ");
      __sb.Append(HasLadderAward);
      __sb.Append(",HasMark: ");
      __sb.Append(HasMark);
      __sb.Append(",ActionAward: ");
      __sb.Append(ActionAward== null ? "<null>" : ActionAward.ToString());
      __sb.Append(",IapGiftItems: ");
      __sb.Append(IapGiftItems);
      __sb.Append(",BagInit: ");
      __sb.Append(BagInit== null ? "<null>" : BagInit.ToString());
      __sb.Append(",HasUserWeekSort: ");
      __sb.Append(HasUserWeekSort);
      __sb.Append(",NpcProgress: ");
      __sb.Append(NpcProgress);
      __sb.Append(",ChangeNameGold: ");
      __sb.Append(ChangeNameGold);
      __sb.Append(",CompleteCourse: ");
      __sb.Append(CompleteCourse);
      __sb.Append(",ActTaskAvailable: ");
      __sb.Append(ActTaskAvailable);
      __sb.Append(",HasActTaskCompleted: ");
      __sb.Append(HasActTaskCompleted);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
