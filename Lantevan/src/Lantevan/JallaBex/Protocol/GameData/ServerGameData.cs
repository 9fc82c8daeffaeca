/*
 * Holds one block of server-side game settings and converts it to and from a Thrift protocol
 * stream. Every public property stores its backing field and raises the matching flag in __isset.
 * Write emits only flagged fields, and for reference types only when the value is also non-null,
 * in ascending field-ID order from 1 to 31, then a stop marker. Read consumes field headers until
 * that stop marker, dispatches on field ID, and assigns through the same setters. A decoded
 * instance therefore remembers which fields arrived and re-encodes exactly those. Nested structs
 * are handled by their own Read and Write calls on the same protocol object, so the whole tree
 * advances one shared stream position.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{
  /// <summary>
  /// 服务器游戏数据
  /// </summary>
  [System.Serializable]
  public class ServerGameData : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Field ID 1, a nested struct. It stays null until the setter or Read assigns it, and Write
    /// skips it while null even if its flag is raised.
    /// </summary>
    private PvpDollorData _pvpDollor;
    /// <summary>
    /// Field ID 2, an int-to-int map. Read fills it from a Thrift map whose keys and values are
    /// both I32.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, int> _expLevel;
    /// <summary>
    /// Field ID 3, a list of int lists. Inner lists may have different lengths because each one is
    /// framed by its own list header on the wire.
    /// </summary>
    private System.Collections.Generic.List<System.Collections.Generic.List<int>> _repuLevelMap;
    /// <summary>
    /// Field ID 4. Each element is a nested struct that reads and writes itself in list order.
    /// </summary>
    private System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster> _upgradeMaster;
    /// <summary>
    /// Field ID 5, a list of nested structs handled the same way as field 4.
    /// </summary>
    private System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.ToolInfo> _toolList;
    /// <summary>
    /// Field ID 6. Its element type lives in the Common namespace rather than GameData, unlike the
    /// other struct lists here.
    /// </summary>
    private System.Collections.Generic.List<global::Lantevan.JallaBex.Protocol.Common.Award> _dailyAward;
    /// <summary>
    /// Fields 7 to 10 are I32 values. A default of 0 cannot be told apart from a sent 0 except
    /// through the matching __isset flag.
    /// </summary>
    private int _buyPowerCost;
    private int _createGuildCost;
    private int _customAvatarCost;
    private int _plateCost;
    /// <summary>
    /// Field ID 11, a list of I32 values whose order on the wire matches list order.
    /// </summary>
    private System.Collections.Generic.List<int> _searchCost;
    /// <summary>
    /// Fields 12 and 13 are I16 values, so only -32768 to 32767 can be carried.
    /// </summary>
    private short _guildUnlockLv;
    private short _gcUnlockLv;
    /// <summary>
    /// Field ID 14, a nested struct. It is null until assigned.
    /// </summary>
    private global::Lantevan.Jallabex.Protocol.GameData.SpreadData _spreadData;
    /// <summary>
    /// Field ID 15, a 64-bit Thrift double.
    /// </summary>
    private double _vipExpUSDRatio;
    /// <summary>
    /// Field ID 16, a list of I32 values.
    /// </summary>
    private System.Collections.Generic.List<int> _vipExpList;
    /// <summary>
    /// Field ID 17. Its elements are single bytes, so each entry holds 0 to 255.
    /// </summary>
    private System.Collections.Generic.List<byte> _videoPercent;
    /// <summary>
    /// Fields 18 and 19 are Thrift doubles.
    /// </summary>
    private double _timeGoldRatio;
    private double _rankAwardPercent;
    /// <summary>
    /// Field ID 20. When its flag is set, a false value is still written.
    /// </summary>
    private bool _markOpen;
    /// <summary>
    /// Fields 21 and 22 are I32 values.
    /// </summary>
    private int _markGold;
    private int _markLevel;
    /// <summary>
    /// Field ID 23, written as one Thrift byte.
    /// </summary>
    private byte _videoModel;
    /// <summary>
    /// Field ID 24, an I16 value.
    /// </summary>
    private short _vungleCnt;
    /// <summary>
    /// 免费获得活力次数
    /// </summary>
    private short _videoPowerCnt;
    /// <summary>
    /// 开启任务等级
    /// </summary>
    private short _taskUnlockLv;
    /// <summary>
    /// 军备升级间隔时间
    /// </summary>
    private int _upgradeIntervalMinute;
    /// <summary>
    /// 军备加速间隔时间
    /// </summary>
    private int _upgradeIntervalMinuteCancel;
    /// <summary>
    /// 消耗原油数量
    /// </summary>
    private short _pvpCostOil;
    /// <summary>
    /// 教学奖励
    /// </summary>
    private System.Collections.Generic.Dictionary<byte, global::Lantevan.Jallabex.Protocol.GameData.CourseAward> _tutorialRewards;
    /// <summary>
    /// Field ID 31, the last field, a list of nested structs.
    /// </summary>
    private System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo> _vipToolsInfos;

    /// <summary>
    /// Presence flags, one per field. The field is public and mutable, so callers can clear a flag
    /// directly to stop Write from emitting that field without touching the stored value.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every field at its default and every flag false. Calling Write on a fresh instance
    /// therefore emits only the struct frame and the stop marker.
    /// </summary>
    public ServerGameData() {
    }
    
    /// <summary>
    /// The setter raises the flag even when given null. Write still skips the field in that case
    /// because it also tests for null.
    /// </summary>
    public PvpDollorData PvpDollor
    {
      get
      {
        // Returns the stored reference itself, so changes made to the nested struct through it are
        // what Write later sends.
        return _pvpDollor;
      }
      set
      {
        // The flag is raised before the value is stored. A later assignment never lowers it.
        __isset.pvpDollor = true;
        this._pvpDollor = value;
      }
    }
    
    /// <summary>
    /// The getter returns the dictionary itself. Entries added through it are serialized, provided
    /// the flag was raised by an earlier set or Read. If the property was never set, the getter
    /// returns null.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> ExpLevel
    {
      get
      {
        return _expLevel;
      }
      set
      {
        __isset.expLevel = true;
        this._expLevel = value;
      }
    }
    
    /// <summary>
    /// Same set-and-flag pattern as the other reference-typed properties. Replacing the outer list
    /// drops every inner list it held.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<int>> RepuLevelMap
    {
      get
      {
        return _repuLevelMap;
      }
      set
      {
        __isset.repuLevelMap = true;
        this._repuLevelMap = value;
      }
    }
    
    /// <summary>
    /// Element order in this list is kept exactly on the wire.
    /// </summary>
    public System.Collections.Generic.List<UpgradeMaster> UpgradeMaster
    {
      get
      {
        return _upgradeMaster;
      }
      set
      {
        __isset.upgradeMaster = true;
        this._upgradeMaster = value;
      }
    }
    
    /// <summary>
    /// Read replaces this list wholesale rather than appending to an existing one.
    /// </summary>
    public System.Collections.Generic.List<ToolInfo> ToolList
    {
      get
      {
        return _toolList;
      }
      set
      {
        __isset.toolList = true;
        this._toolList = value;
      }
    }
    
    /// <summary>
    /// Assigning null raises the flag but produces no output from Write.
    /// </summary>
    public System.Collections.Generic.List<global::Lantevan.JallaBex.Protocol.Common.Award> DailyAward
    {
      get
      {
        return _dailyAward;
      }
      set
      {
        __isset.dailyAward = true;
        this._dailyAward = value;
      }
    }
    
    /// <summary>
    /// Value-typed property. Assigning 0 still raises the flag, so Write sends an explicit 0 rather
    /// than omitting the field.
    /// </summary>
    public int BuyPowerCost
    {
      get
      {
        return _buyPowerCost;
      }
      set
      {
        __isset.buyPowerCost = true;
        this._buyPowerCost = value;
      }
    }
    
    public int CreateGuildCost
    {
      get
      {
        return _createGuildCost;
      }
      set
      {
        __isset.createGuildCost = true;
        this._createGuildCost = value;
      }
    }
    
    public int CustomAvatarCost
    {
      get
      {
        return _customAvatarCost;
      }
      set
      {
        __isset.customAvatarCost = true;
        this._customAvatarCost = value;
      }
    }
    
    public int PlateCost
    {
      get
      {
        return _plateCost;
      }
      set
      {
        __isset.plateCost = true;
        this._plateCost = value;
      }
    }
    
    /// <summary>
    /// Read builds a fresh list here, so a previously assigned list object is no longer referenced
    /// by this instance afterwards.
    /// </summary>
    public System.Collections.Generic.List<int> SearchCost
    {
      get
      {
        return _searchCost;
      }
      set
      {
        __isset.searchCost = true;
        this._searchCost = value;
      }
    }
    
    /// <summary>
    /// I16 value. Read stores whatever the stream carries, with no range check.
    /// </summary>
    public short GuildUnlockLv
    {
      get
      {
        return _guildUnlockLv;
      }
      set
      {
        __isset.guildUnlockLv = true;
        this._guildUnlockLv = value;
      }
    }
    
    public short GcUnlockLv
    {
      get
      {
        return _gcUnlockLv;
      }
      set
      {
        __isset.gcUnlockLv = true;
        this._gcUnlockLv = value;
      }
    }
    
    /// <summary>
    /// Setting a new SpreadData replaces the old instance. Read creates a new one before filling
    /// it.
    /// </summary>
    public SpreadData SpreadData
    {
      get
      {
        return _spreadData;
      }
      set
      {
        __isset.spreadData = true;
        this._spreadData = value;
      }
    }
    
    /// <summary>
    /// Stored and sent as a Thrift double. No rounding or validation happens here.
    /// </summary>
    public double VipExpUSDRatio
    {
      get
      {
        return _vipExpUSDRatio;
      }
      set
      {
        __isset.vipExpUSDRatio = true;
        this._vipExpUSDRatio = value;
      }
    }
    
    public System.Collections.Generic.List<int> VipExpList
    {
      get
      {
        return _vipExpList;
      }
      set
      {
        __isset.vipExpList = true;
        this._vipExpList = value;
      }
    }
    
    /// <summary>
    /// Each element is one byte, so a value such as 150 fits but anything above 255 cannot be
    /// represented.
    /// </summary>
    public System.Collections.Generic.List<byte> VideoPercent
    {
      get
      {
        return _videoPercent;
      }
      set
      {
        __isset.videoPercent = true;
        this._videoPercent = value;
      }
    }
    
    public double TimeGoldRatio
    {
      get
      {
        return _timeGoldRatio;
      }
      set
      {
        __isset.timeGoldRatio = true;
        this._timeGoldRatio = value;
      }
    }
    
    public double RankAwardPercent
    {
      get
      {
        return _rankAwardPercent;
      }
      set
      {
        __isset.rankAwardPercent = true;
        this._rankAwardPercent = value;
      }
    }
    
    /// <summary>
    /// Because bool defaults to false, only the flag shows whether false was actually received.
    /// </summary>
    public bool MarkOpen
    {
      get
      {
        return _markOpen;
      }
      set
      {
        __isset.markOpen = true;
        this._markOpen = value;
      }
    }
    
    public int MarkGold
    {
      get
      {
        return _markGold;
      }
      set
      {
        __isset.markGold = true;
        this._markGold = value;
      }
    }
    
    public int MarkLevel
    {
      get
      {
        return _markLevel;
      }
      set
      {
        __isset.markLevel = true;
        this._markLevel = value;
      }
    }
    
    /// <summary>
    /// Sent as a single Thrift byte with ID 23.
    /// </summary>
    public byte VideoModel
    {
      get
      {
        return _videoModel;
      }
      set
      {
        __isset.videoModel = true;
        this._videoModel = value;
      }
    }
    
    /// <summary>
    /// I16 value with ID 24. Same flag rule as the other value-typed properties.
    /// </summary>
    public short VungleCnt
    {
      get
      {
        return _vungleCnt;
      }
      set
      {
        __isset.vungleCnt = true;
        this._vungleCnt = value;
      }
    }
    
    /// <summary>
    /// 免费获得活力次数
    /// </summary>
    public short VideoPowerCnt
    {
      get
      {
        return _videoPowerCnt;
      }
      // Raises the flag even when the assigned count is 0.
      set
      {
        __isset.videoPowerCnt = true;
        this._videoPowerCnt = value;
      }
    }
    
    /// <summary>
    /// 开启任务等级
    /// </summary>
    public short TaskUnlockLv
    {
      get
      {
        return _taskUnlockLv;
      }
      // Raises the flag for field ID 26.
      set
      {
        __isset.taskUnlockLv = true;
        this._taskUnlockLv = value;
      }
    }
    
    /// <summary>
    /// 军备升级间隔时间
    /// </summary>
    public int UpgradeIntervalMinute
    {
      get
      {
        return _upgradeIntervalMinute;
      }
      // Raises the flag for field ID 27, an I32 value.
      set
      {
        __isset.upgradeIntervalMinute = true;
        this._upgradeIntervalMinute = value;
      }
    }
    
    /// <summary>
    /// 军备加速间隔时间
    /// </summary>
    public int UpgradeIntervalMinuteCancel
    {
      get
      {
        return _upgradeIntervalMinuteCancel;
      }
      // Raises the flag for field ID 28, an I32 value.
      set
      {
        __isset.upgradeIntervalMinuteCancel = true;
        this._upgradeIntervalMinuteCancel = value;
      }
    }
    
    /// <summary>
    /// 消耗原油数量
    /// </summary>
    public short PvpCostOil
    {
      get
      {
        return _pvpCostOil;
      }
      // Raises the flag for field ID 29, an I16 value.
      set
      {
        __isset.pvpCostOil = true;
        this._pvpCostOil = value;
      }
    }
    
    /// <summary>
    /// 教学奖励
    /// </summary>
    public System.Collections.Generic.Dictionary<byte, global::Lantevan.Jallabex.Protocol.GameData.CourseAward> TutorialRewards
    {
      get
      {
        return _tutorialRewards;
      }
      // Raises the flag for field ID 30. A null map raises it too, but Write then skips the field.
      set
      {
        __isset.tutorialRewards = true;
        this._tutorialRewards = value;
      }
    }

    /// <summary>
    /// Field ID 31. Read constructs each element and fills it from the stream before adding it.
    /// </summary>
    public System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo> VipToolsInfos
    {
      get
      {
        return _vipToolsInfos;
      }
      set
      {
        __isset.vipToolsInfos = true;
        this._vipToolsInfos = value;
      }
    }
    

    /// <summary>
    /// Decodes one struct from the protocol's current position. Fields can arrive in any order.
    /// Fields absent from the input keep whatever value and flag the instance already had, so
    /// reusing an instance can mix old and new data.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Must be paired with the ReadStructEnd after the loop so the protocol's nesting stays
      // balanced.
      iprot.ReadStructBegin();
      // The loop ends only at the stop field. A truncated or malformed stream surfaces as an
      // exception from the protocol calls.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // A stop header marks the end of this struct's fields, and its ID is not consulted.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatch uses only the numeric ID. Field names are not relied on, so renaming a property
        // leaves the wire format unchanged.
        switch (field.ID)
        {
          case 1:
            // A field whose wire type does not match the expected type is skipped, which leaves
            // the property and its flag exactly as they were.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning the new instance first raises the flag before its contents are read. If
              // the nested Read throws, the flag stays set on a partly filled struct.
              PvpDollor = new PvpDollorData();
              PvpDollor.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // A new dictionary replaces any earlier one instead of merging with it.
                ExpLevel = new System.Collections.Generic.Dictionary<int, int>();
                // The map header supplies the entry count, and the loop reads exactly that many
                // key/value pairs.
                Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  int _key2;
                  int _val3;
                  _key2 = iprot.ReadI32();
                  _val3 = iprot.ReadI32();
                  // Indexer assignment lets a repeated key overwrite. For example, pairs (5,100)
                  // then (5,120) leave one entry, 5 to 120, although the header announced 2.
                  ExpLevel[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The outer list is rebuilt from scratch for each occurrence of field 3.
                RepuLevelMap = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  System.Collections.Generic.List<int> _elem6;
                  _elem6 = new System.Collections.Generic.List<int>();
                  {
                    // Each inner list carries its own header and count. For [[1,2],[3]] this reads
                    // counts 2 and then 1.
                    Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                    for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                    {
                      int _elem9;
                      _elem9 = 0;
                      _elem9 = iprot.ReadI32();
                      _elem6.Add(_elem9);
                    }
                    iprot.ReadListEnd();
                  }
                  // The inner list is added only after its ReadListEnd, so list order matches
                  // stream order.
                  RepuLevelMap.Add(_elem6);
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
                // The list is assigned through the property before any element is read, so the
                // flag is raised even for an empty list.
                UpgradeMaster = new System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster>();
                Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster _elem12;
                  _elem12 = new global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster();
                  _elem12 = new global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster();
                  // Each element consumes its own fields up to its stop marker, which leaves the
                  // stream at the start of the next element.
                  _elem12.Read(iprot);
                  UpgradeMaster.Add(_elem12);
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
                ToolList = new System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.ToolInfo>();
                Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  global::Lantevan.Jallabex.Protocol.GameData.ToolInfo _elem15;
                  _elem15 = new global::Lantevan.Jallabex.Protocol.GameData.ToolInfo();
                  _elem15 = new global::Lantevan.Jallabex.Protocol.GameData.ToolInfo();
                  _elem15.Read(iprot);
                  ToolList.Add(_elem15);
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
                // The same per-element pattern applies for the Award structs.
                DailyAward = new System.Collections.Generic.List<global::Lantevan.JallaBex.Protocol.Common.Award>();
                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  global::Lantevan.JallaBex.Protocol.Common.Award _elem18;
                  _elem18 = new global::Lantevan.JallaBex.Protocol.Common.Award();
                  _elem18 = new global::Lantevan.JallaBex.Protocol.Common.Award();
                  _elem18.Read(iprot);
                  DailyAward.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Assigning through the property raises the flag for field 7, marking it as
              // received.
              BuyPowerCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CreateGuildCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CustomAvatarCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PlateCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A zero-length list still produces an empty, flagged list rather than null.
                SearchCost = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  int _elem21;
                  _elem21 = 0;
                  _elem21 = iprot.ReadI32();
                  SearchCost.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I16) {
              GuildUnlockLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I16) {
              GcUnlockLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Same order as field 1: create, assign (raising the flag), then read the contents.
              SpreadData = new SpreadData();
              SpreadData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Double) {
              // A double-typed header is required. An I32 sent under ID 15 would be skipped, not
              // converted.
              VipExpUSDRatio = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                VipExpList = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  int _elem24;
                  _elem24 = 0;
                  _elem24 = iprot.ReadI32();
                  VipExpList.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Elements are read as single bytes in list order.
                VideoPercent = new System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list25 = iprot.ReadListBegin();
                for( int _i26 = 0; _i26 < _list25.Count; ++_i26)
                {
                  byte _elem27;
                  _elem27 = 0;
                  _elem27 = iprot.ReadByte();
                  VideoPercent.Add(_elem27);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TimeGoldRatio = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.Double) {
              RankAwardPercent = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              // A bool-typed header is required. Any other type under ID 20 is skipped.
              MarkOpen = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MarkGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MarkLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              // Field 23 expects a Byte header.
              VideoModel = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == Thrift.Protocol.TType.I16) {
              VungleCnt = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == Thrift.Protocol.TType.I16) {
              VideoPowerCnt = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == Thrift.Protocol.TType.I16) {
              TaskUnlockLv = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UpgradeIntervalMinute = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UpgradeIntervalMinuteCancel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == Thrift.Protocol.TType.I16) {
              PvpCostOil = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // Keys are single bytes. Duplicate keys overwrite just as in field 2.
                TutorialRewards = new System.Collections.Generic.Dictionary<byte, global::Lantevan.Jallabex.Protocol.GameData.CourseAward>();
                Thrift.Protocol.TMap _map28 = iprot.ReadMapBegin();
                for( int _i29 = 0; _i29 < _map28.Count; ++_i29)
                {
                  byte _key30;
                  global::Lantevan.Jallabex.Protocol.GameData.CourseAward _val31;
                  _key30 = iprot.ReadByte();
                  // Each value struct is read immediately after its key, because key and value
                  // alternate on the wire.
                  _val31 = new global::Lantevan.Jallabex.Protocol.GameData.CourseAward();
                  _val31.Read(iprot);
                  TutorialRewards[_key30] = _val31;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                VipToolsInfos = new System.Collections.Generic.List<global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo>();
                Thrift.Protocol.TList _list42 = iprot.ReadListBegin();
                for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
                {
                  // Each element is created and read in one step before being appended.
                  global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo _elem44 = new global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo();
                  _elem44.Read(iprot);
                  VipToolsInfos.Add(_elem44);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped together with any nested content, so input carrying extra
          // fields still decodes.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to keep the protocol's field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the instance at the protocol's current position. Field order is fixed at IDs 1 to 31
    /// regardless of the order in which properties were set.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServerGameData");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so no values carry over between fields.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Reference-typed fields require both a non-null value and a raised flag before anything is
      // written.
      if (PvpDollor != null && __isset.pvpDollor) {
        field.Name = "pvpDollor";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PvpDollor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ExpLevel != null && __isset.expLevel) {
        field.Name = "expLevel";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header records ExpLevel.Count before iterating, so the dictionary must not change
          // while it is being written.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I32, ExpLevel.Count));
          // Entries follow the dictionary's own key enumeration order, not sorted key order.
          foreach (int _iter32 in ExpLevel.Keys)
          {
            oprot.WriteI32(_iter32);
            oprot.WriteI32(ExpLevel[_iter32]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RepuLevelMap != null && __isset.repuLevelMap) {
        field.Name = "repuLevelMap";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares List elements. For [[1,2],[3]] the output is an outer count
          // of 2, then inner (I32,2) with 1 and 2, then inner (I32,1) with 3.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.List, RepuLevelMap.Count));
          foreach (System.Collections.Generic.List<int> _iter33 in RepuLevelMap)
          {
            {
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, _iter33.Count));
              foreach (int _iter34 in _iter33)
              {
                oprot.WriteI32(_iter34);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UpgradeMaster != null && __isset.upgradeMaster) {
        field.Name = "upgradeMaster";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The element type is declared as Struct, and each element then writes its own fields
          // and stop marker.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, UpgradeMaster.Count));
          foreach (global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster _iter35 in UpgradeMaster)
          {
            _iter35.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ToolList != null && __isset.toolList) {
        field.Name = "toolList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ToolList.Count));
          foreach (global::Lantevan.Jallabex.Protocol.GameData.ToolInfo _iter36 in ToolList)
          {
            _iter36.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DailyAward != null && __isset.dailyAward) {
        field.Name = "dailyAward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, DailyAward.Count));
          foreach (global::Lantevan.JallaBex.Protocol.Common.Award _iter37 in DailyAward)
          {
            _iter37.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Value-typed fields are gated only by the flag, so an explicitly set 0 is still written.
      if (__isset.buyPowerCost) {
        field.Name = "buyPowerCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuyPowerCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.createGuildCost) {
        field.Name = "createGuildCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CreateGuildCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.customAvatarCost) {
        field.Name = "customAvatarCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CustomAvatarCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.plateCost) {
        field.Name = "plateCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlateCost);
        oprot.WriteFieldEnd();
      }
      // Written only when the list is non-null and flagged. An empty list yields a header with
      // count 0.
      if (SearchCost != null && __isset.searchCost) {
        field.Name = "searchCost";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, SearchCost.Count));
          foreach (int _iter38 in SearchCost)
          {
            oprot.WriteI32(_iter38);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.guildUnlockLv) {
        field.Name = "guildUnlockLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(GuildUnlockLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.gcUnlockLv) {
        field.Name = "gcUnlockLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(GcUnlockLv);
        oprot.WriteFieldEnd();
      }
      // A nested struct is written inline between this field's begin and end markers.
      if (SpreadData != null && __isset.spreadData) {
        field.Name = "spreadData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        SpreadData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A flagged double is written even when it is 0.0.
      if (__isset.vipExpUSDRatio) {
        field.Name = "vipExpUSDRatio";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(VipExpUSDRatio);
        oprot.WriteFieldEnd();
      }
      if (VipExpList != null && __isset.vipExpList) {
        field.Name = "vipExpList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, VipExpList.Count));
          foreach (int _iter39 in VipExpList)
          {
            oprot.WriteI32(_iter39);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VideoPercent != null && __isset.videoPercent) {
        field.Name = "videoPercent";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          // Elements are declared as Byte and written one byte each.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, VideoPercent.Count));
          foreach (byte _iter40 in VideoPercent)
          {
            oprot.WriteByte(_iter40);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timeGoldRatio) {
        field.Name = "timeGoldRatio";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeGoldRatio);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankAwardPercent) {
        field.Name = "rankAwardPercent";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RankAwardPercent);
        oprot.WriteFieldEnd();
      }
      // A flagged false is written, so a reader can tell it apart from an absent field.
      if (__isset.markOpen) {
        field.Name = "markOpen";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(MarkOpen);
        oprot.WriteFieldEnd();
      }
      if (__isset.markGold) {
        field.Name = "markGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MarkGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.markLevel) {
        field.Name = "markLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MarkLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.videoModel) {
        field.Name = "videoModel";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(VideoModel);
        oprot.WriteFieldEnd();
      }
      if (__isset.vungleCnt) {
        field.Name = "vungleCnt";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(VungleCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.videoPowerCnt) {
        field.Name = "videoPowerCnt";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(VideoPowerCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.taskUnlockLv) {
        field.Name = "taskUnlockLv";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(TaskUnlockLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeIntervalMinute) {
        field.Name = "upgradeIntervalMinute";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeIntervalMinute);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeIntervalMinuteCancel) {
        field.Name = "upgradeIntervalMinuteCancel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeIntervalMinuteCancel);
        oprot.WriteFieldEnd();
      }
      if (__isset.pvpCostOil) {
        field.Name = "pvpCostOil";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(PvpCostOil);
        oprot.WriteFieldEnd();
      }
      if (TutorialRewards != null && __isset.tutorialRewards) {
        field.Name = "tutorialRewards";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Byte keys and Struct values, with the count taken from the
          // dictionary.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, TutorialRewards.Count));
          foreach (byte _iter41 in TutorialRewards.Keys)
          {
            oprot.WriteByte(_iter41);
            // Each value struct follows its key byte directly, mirroring how Read alternates key
            // and value.
            TutorialRewards[_iter41].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The last field, ID 31, is gated by the same non-null-and-flag rule.
      if (VipToolsInfos != null && __isset.vipToolsInfos) {
        field.Name = "vipToolsInfos";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, VipToolsInfos.Count));
          foreach (global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo _iter45 in VipToolsInfos)
          {
            _iter45.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field sequence. Read's loop depends on it to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line debug summary in field-ID order. It ignores the __isset flags, so unset
    /// fields still appear.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServerGameData(");
      __sb.Append("PvpDollor: ");
      // Nested structs are null-checked and print "<null>" when absent.
      __sb.Append(PvpDollor== null ? "<null>" : PvpDollor.ToString());
      __sb.Append(",ExpLevel: ");
      // Collections are appended as objects, so their own ToString is used, which for List and
      // Dictionary gives the type name rather than the entries. A null collection appends nothing
      // after the label.
      __sb.Append(ExpLevel);
      __sb.Append(",RepuLevelMap: ");
      __sb.Append(RepuLevelMap);
      __sb.Append(",UpgradeMaster: ");
      __sb.Append(UpgradeMaster);
      __sb.Append(",ToolList: ");
      __sb.Append(ToolList);
      __sb.Append(",DailyAward: ");
      __sb.Append(DailyAward);
      __sb.Append(",BuyPowerCost: ");
      // Value-typed fields print their current value, so an unset field shows 0 just like one
      // explicitly set to 0.
      __sb.Append(BuyPowerCost);
      __sb.Append(",CreateGuildCost: ");
      __sb.Append(CreateGuildCost);
      __sb.Append(",CustomAvatarCost: ");
      __sb.Append(CustomAvatarCost);
      __sb.Append(",PlateCost: ");
      __sb.Append(PlateCost);
      __sb.Append(",SearchCost: ");
      __sb.Append(SearchCost);
      __sb.Append(",GuildUnlockLv: ");
      __sb.Append(GuildUnlockLv);
      __sb.Append(",GcUnlockLv: ");
      __sb.Append(GcUnlockLv);
      __sb.Append(",SpreadData: ");
      __sb.Append(SpreadData== null ? "<null>" : SpreadData.ToString());
      __sb.Append(",VipExpUSDRatio: ");
      __sb.Append(VipExpUSDRatio);
      __sb.Append(",VipExpList: ");
      __sb.Append(VipExpList);
      __sb.Append(",VideoPercent: ");
      __sb.Append(VideoPercent);
      __sb.Append(",TimeGoldRatio: ");
      __sb.Append(TimeGoldRatio);
      __sb.Append(",RankAwardPercent: ");
      __sb.Append(RankAwardPercent);
      __sb.Append(",MarkOpen: ");
      __sb.Append(MarkOpen);
      __sb.Append(",MarkGold: ");
      __sb.Append(MarkGold);
      __sb.Append(",MarkLevel: ");
      __sb.Append(MarkLevel);
      __sb.Append(",VideoModel: ");
      __sb.Append(VideoModel);
      __sb.Append(",VungleCnt: ");
      __sb.Append(VungleCnt);
      __sb.Append(",VideoPowerCnt: ");
      __sb.Append(VideoPowerCnt);
      __sb.Append(",TaskUnlockLv: ");
      __sb.Append(TaskUnlockLv);
      __sb.Append(",UpgradeIntervalMinute: ");
      __sb.Append(UpgradeIntervalMinute);
      __sb.Append(",UpgradeIntervalMinuteCancel: ");
      __sb.Append(UpgradeIntervalMinuteCancel);
      __sb.Append(",PvpCostOil: ");
      __sb.Append(PvpCostOil);
      __sb.Append(",TutorialRewards: ");
      __sb.Append(TutorialRewards);
      __sb.Append(",VipToolsInfos: ");
      __sb.Append(VipToolsInfos);
      // Closes the parenthesis opened by the "ServerGameData(" prefix.
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Value-type flag set with one bool per property, 31 in all, named after the wire field names.
    /// Each flag is raised only by its property's setter or by Read, and only Write consults them.
    /// </summary>
    [System.Serializable] public struct Isset {
      public bool pvpDollor;
      public bool expLevel;
      public bool repuLevelMap;
      public bool upgradeMaster;
      public bool toolList;
      public bool dailyAward;
      public bool buyPowerCost;
      public bool createGuildCost;
      public bool customAvatarCost;
      public bool plateCost;
      public bool searchCost;
      public bool guildUnlockLv;
      public bool gcUnlockLv;
      public bool spreadData;
      public bool vipExpUSDRatio;
      public bool vipExpList;
      public bool videoPercent;
      public bool timeGoldRatio;
      public bool rankAwardPercent;
      public bool markOpen;
      public bool markGold;
      public bool markLevel;
      public bool videoModel;
      public bool vungleCnt;
      public bool videoPowerCnt;
      public bool taskUnlockLv;
      public bool upgradeIntervalMinute;
      public bool upgradeIntervalMinuteCancel;
      public bool pvpCostOil;
      public bool tutorialRewards;
      public bool vipToolsInfos;
    }
  }

}
