/*
 * Holds one car's data as a Thrift struct and moves it to and from a Thrift protocol. Each public
 * property wraps a private field, and its setter raises a matching flag in the public __isset
 * struct. Read assigns through those properties, so every field it decodes becomes flagged. Write
 * emits only flagged fields, and for reference types only non-null ones, in ascending field-id
 * order from 1 to 21, then a stop marker. Fields absent from the input keep whatever value and
 * flag they had before Read, and ToString prints every value whether flagged or not.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic { 
  /// <summary>
  /// Implements TBase so it can be nested in other structs. The field ids 1 to 21 and their wire
  /// types form the layout both sides must share: Read checks each field's type before reading it,
  /// so a field written with a different type is skipped rather than converted.
  /// </summary>
  [global::System.Serializable]
  public class CarInfo : Thrift.Protocol.TBase
  {

    /// <summary>
    /// 创建车时使用的唯一id
    /// </summary>
    public string Uuid
    {
      get
      {
        return _uuid;
      }
      // Setting any value, null included, marks the field as set. Write still leaves out a null
      // Uuid because it checks both the flag and the reference.
      set
      {
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    /// <summary>
    /// 车类型
    /// </summary>
    public short Type
    {
      get
      {
        return _type;
      }
      // Type is a short sent as I16 under field 2. A value assigned here is written even when it
      // is 0, since presence is tracked by the flag and not by the value.
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// 额外配件加成
    /// </summary>
    public global::System.Collections.Generic.List<byte> Level
    {
      get
      {
        return _level;
      }
      // Only the list reference is stored, so later changes the caller makes through that same
      // list show up in the next Write.
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    /// <summary>
    /// Field 4, a list of doubles. As with the three double lists after it, Read replaces the whole
    /// list rather than adding to an existing one.
    /// </summary>
    public global::System.Collections.Generic.List<double> EngineTAdd
    {
      get
      {
        return _engineTAdd;
      }
      set
      {
        __isset.engineTAdd = true;
        this._engineTAdd = value;
      }
    }

    /// <summary>
    /// Field 5, read and written exactly like EngineTAdd.
    /// </summary>
    public global::System.Collections.Generic.List<double> TurboTAdd
    {
      get
      {
        return _turboTAdd;
      }
      set
      {
        __isset.turboTAdd = true;
        this._turboTAdd = value;
      }
    }

    /// <summary>
    /// Field 6, read and written exactly like EngineTAdd.
    /// </summary>
    public global::System.Collections.Generic.List<double> IntakeTAdd
    {
      get
      {
        return _intakeTAdd;
      }
      set
      {
        __isset.intakeTAdd = true;
        this._intakeTAdd = value;
      }
    }

    /// <summary>
    /// Field 7, read and written exactly like EngineTAdd.
    /// </summary>
    public global::System.Collections.Generic.List<double> GearAdd
    {
      get
      {
        return _gearAdd;
      }
      set
      {
        __isset.gearAdd = true;
        this._gearAdd = value;
      }
    }

    /// <summary>
    /// 颜色code
    /// </summary>
    public int Color
    {
      get
      {
        return _color;
      }
      // Sent as I32 under field 8. Any int, negative included, passes through unchanged.
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    /// <summary>
    /// 贴花
    /// </summary>
    public short DecalId
    {
      get
      {
        return _decalId;
      }
      // Sent as I16 under field 9.
      set
      {
        __isset.decalId = true;
        this._decalId = value;
      }
    }

    /// <summary>
    /// 商城可选的车身颜色的code
    /// </summary>
    public Thrift.Collections.THashSet<int> Colors
    {
      get
      {
        return _colors;
      }
      // Field 10 is a set on the wire. A value added twice is kept once, so the count Write sends
      // equals the number of distinct codes.
      set
      {
        __isset.colors = true;
        this._colors = value;
      }
    }

    /// <summary>
    /// 商城可选的喷漆
    /// </summary>
    public Thrift.Collections.THashSet<short> DecalIds
    {
      get
      {
        return _decalIds;
      }
      // Field 11, a set whose elements travel as I16.
      set
      {
        __isset.decalIds = true;
        this._decalIds = value;
      }
    }

    /// <summary>
    /// 牌照文字
    /// </summary>
    public string LicenseText
    {
      get
      {
        return _licenseText;
      }
      // Sent as a string under field 12.
      set
      {
        __isset.licenseText = true;
        this._licenseText = value;
      }
    }

    /// <summary>
    /// 车配件交货信息
    /// </summary>
    public global::Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos AssemblyDeliverInfos
    {
      get
      {
        return _assemblyDeliverInfos;
      }
      // Field 13 holds a nested struct. Read always creates a new instance and lets it decode
      // itself, and Write hands the protocol to that instance's own Write between this struct's
      // field markers.
      set
      {
        __isset.assemblyDeliverInfos = true;
        this._assemblyDeliverInfos = value;
      }
    }

    /// <summary>
    /// 这辆车被赞的总数
    /// </summary>
    public int PraiseNum
    {
      get
      {
        return _praiseNum;
      }
      // Sent as I32 under field 14.
      set
      {
        __isset.praiseNum = true;
        this._praiseNum = value;
      }
    }

    /// <summary>
    /// 拥有者Id
    /// </summary>
    public int OwnerId
    {
      get
      {
        return _ownerId;
      }
      // Sent as I32 under field 15.
      set
      {
        __isset.ownerId = true;
        this._ownerId = value;
      }
    }

    /// <summary>
    /// Field 16, keyed by CarAssembly. Keys travel as their int value and values as doubles.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double> OptimizeAttributeAddMap
    {
      get
      {
        return _optimizeAttributeAddMap;
      }
      set
      {
        __isset.optimizeAttributeAddMap = true;
        this._optimizeAttributeAddMap = value;
      }
    }

    /// <summary>
    /// Field 17, keyed like OptimizeAttributeAddMap, with each value sent as one byte, so a count
    /// stays within 0 to 255.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, byte> OptimizeCountMap
    {
      get
      {
        return _optimizeCountMap;
      }
      set
      {
        __isset.optimizeCountMap = true;
        this._optimizeCountMap = value;
      }
    }

    /// <summary>
    /// 配件耐久度数据
    /// </summary>
    public global::System.Collections.Generic.List<byte> CpntStrenLv
    {
      get
      {
        return _cpntStrenLv;
      }
      // Field 18, a list whose elements travel as single bytes.
      set
      {
        __isset.cpntStrenLv = true;
        this._cpntStrenLv = value;
      }
    }

    /// <summary>
    /// 已安装的配件
    /// </summary>
    public Thrift.Collections.THashSet<global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> FitCpnt
    {
      get
      {
        return _fitCpnt;
      }
      // Field 19, a set of CarComponent values that travel as I32.
      set
      {
        __isset.fitCpnt = true;
        this._fitCpnt = value;
      }
    }

    /// <summary>
    /// 车辆的损耗值
    /// </summary>
    public int LossPoint
    {
      get
      {
        return _lossPoint;
      }
      // Sent as I32 under field 20.
      set
      {
        __isset.lossPoint = true;
        this._lossPoint = value;
      }
    }

    /// <summary>
    /// 车的状态
    /// 
    /// <seealso cref="global::Lantevan.Jallabex.Protocol.RaceBasic.CarStatus"/>
    /// </summary>
    public global::Lantevan.Jallabex.Protocol.RaceBasic.CarStatus CarStatus
    {
      // Sent as its int value under field 21.
      get
      {
        return _carStatus;
      }
      set
      {
        __isset.carStatus = true;
        this._carStatus = value;
      }
    }

    /// <summary>
    /// Only _carStatus gets a starting value. It is written to the field directly, so
    /// __isset.carStatus stays false, and a new CarInfo reports Delivered while Write omits field
    /// 21 until CarStatus is assigned or read. All other fields start at their type defaults: null
    /// for strings, collections and the nested struct, and zero for numbers.
    /// </summary>
    public CarInfo() {
      this._carStatus = global::Lantevan.Jallabex.Protocol.RaceBasic.CarStatus.Delivered;

    }

    /// <summary>
    /// Decodes one struct from iprot, taking fields until the stop marker in whatever order they
    /// arrive. A known id is accepted only when its wire type matches what Write sends for it. A
    /// mismatch or an unknown id is skipped whole with TProtocolUtil.Skip, leaving that property
    /// and its flag untouched. Nothing is cleared first, so reading into a reused instance mixes
    /// new values with old ones for any field the input lacks.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Paired with ReadStructEnd after the loop so the protocol's nesting stays balanced.
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker is the only exit from the loop, and Write emits it after the last field.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatch is by numeric id alone; the field name is not consulted.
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
            if (field.Type == Thrift.Protocol.TType.I16) {
              Type = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A list field allocates a fresh List, reads the header for the element count, then
            // reads that many bytes. A header count of 3 followed by bytes 5, 0 and 9 leaves Level
            // as [5, 0, 9]. A count of 0 yields an empty list, not null, and the flag is still
            // set.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Level = new global::System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  byte _elem12 = 0;
                  _elem12 = iprot.ReadByte();
                  Level.Add(_elem12);
                }
                // Each Begin call is closed by its matching End before the field ends, keeping the
                // protocol in step.
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Fields 4 to 7 follow the same list pattern as field 3, reading each element with
            // ReadDouble.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                EngineTAdd = new global::System.Collections.Generic.List<double>();
                Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  double _elem15 = 0;
                  _elem15 = iprot.ReadDouble();
                  EngineTAdd.Add(_elem15);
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
                TurboTAdd = new global::System.Collections.Generic.List<double>();
                Thrift.Protocol.TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  double _elem18 = 0;
                  _elem18 = iprot.ReadDouble();
                  TurboTAdd.Add(_elem18);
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
                IntakeTAdd = new global::System.Collections.Generic.List<double>();
                Thrift.Protocol.TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  double _elem21 = 0;
                  _elem21 = iprot.ReadDouble();
                  IntakeTAdd.Add(_elem21);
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
                GearAdd = new global::System.Collections.Generic.List<double>();
                Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  double _elem24 = 0;
                  _elem24 = iprot.ReadDouble();
                  GearAdd.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // Elements go into a set, so a value repeated in the input is kept once. A header
                // count of 4 with values 1, 2, 2 and 3 leaves three entries.
                Colors = new Thrift.Collections.THashSet<int>();
                Thrift.Protocol.TSet _set25 = iprot.ReadSetBegin();
                for( int _i26 = 0; _i26 < _set25.Count; ++_i26)
                {
                  int _elem27 = 0;
                  _elem27 = iprot.ReadI32();
                  Colors.Add(_elem27);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                DecalIds = new Thrift.Collections.THashSet<short>();
                Thrift.Protocol.TSet _set28 = iprot.ReadSetBegin();
                for( int _i29 = 0; _i29 < _set28.Count; ++_i29)
                {
                  short _elem30 = 0;
                  _elem30 = iprot.ReadI16();
                  DecalIds.Add(_elem30);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              LicenseText = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested struct reads its own fields and its own stop marker, so this loop
              // resumes at CarInfo's next field.
              AssemblyDeliverInfos = new global::Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos();
              AssemblyDeliverInfos.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PraiseNum = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OwnerId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // Entries are read as key/value pairs for the count in the header. Assigning
                // through the indexer means a key repeated in the input keeps its last value
                // instead of throwing, as Add would.
                OptimizeAttributeAddMap = new global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double>();
                Thrift.Protocol.TMap _map31 = iprot.ReadMapBegin();
                for( int _i32 = 0; _i32 < _map31.Count; ++_i32)
                {
                  // The starting key and value are overwritten by the reads below before use.
                  global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _key33 = global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.HighSpeedTires;
                  double _val34 = 0;
                  // The int is cast with no range check, so a number with no named CarAssembly
                  // member is stored as it is.
                  _key33 = (global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
                  _val34 = iprot.ReadDouble();
                  OptimizeAttributeAddMap[_key33] = _val34;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                OptimizeCountMap = new global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, byte>();
                Thrift.Protocol.TMap _map35 = iprot.ReadMapBegin();
                for( int _i36 = 0; _i36 < _map35.Count; ++_i36)
                {
                  global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _key37 = global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.HighSpeedTires;
                  byte _val38 = 0;
                  _key37 = (global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
                  // Each count comes from a single byte.
                  _val38 = iprot.ReadByte();
                  OptimizeCountMap[_key37] = _val38;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                CpntStrenLv = new global::System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list39 = iprot.ReadListBegin();
                for( int _i40 = 0; _i40 < _list39.Count; ++_i40)
                {
                  byte _elem41 = 0;
                  _elem41 = iprot.ReadByte();
                  CpntStrenLv.Add(_elem41);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // Elements go into a set as in field 10, so duplicates collapse. Each int is cast
                // to CarComponent with no range check.
                FitCpnt = new Thrift.Collections.THashSet<global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent>();
                Thrift.Protocol.TSet _set42 = iprot.ReadSetBegin();
                for( int _i43 = 0; _i43 < _set42.Count; ++_i43)
                {
                  global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _elem44 = global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent.Fender;
                  _elem44 = (global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent)iprot.ReadI32();
                  FitCpnt.Add(_elem44);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LossPoint = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Any int is accepted, so CarStatus can hold a value outside its named members.
              // Assigning through the property also sets the flag, unlike the constructor default.
              CarStatus = (global::Lantevan.Jallabex.Protocol.RaceBasic.CarStatus)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown ids are skipped, so a struct carrying extra fields still decodes.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the flagged fields to oprot in ascending id order, then a stop marker. Value-type
    /// fields are written whenever their flag is set. String, collection and struct fields also
    /// need a non-null value, so a property set to null is left out even though its flag is true. A
    /// CarInfo with nothing assigned writes only the struct header, the stop marker and the struct
    /// end.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarInfo");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block sets its name, type and id before
      // WriteFieldBegin, so nothing carries over from the previous field.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(Type);
        oprot.WriteFieldEnd();
      }
      if (Level != null && __isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and count before the elements. Level [5, 0,
          // 9] goes out as a header of (Byte, 3) followed by three bytes.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, Level.Count));
          foreach (byte _iter45 in Level)
          {
            oprot.WriteByte(_iter45);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EngineTAdd != null && __isset.engineTAdd) {
        field.Name = "engineTAdd";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, EngineTAdd.Count));
          foreach (double _iter46 in EngineTAdd)
          {
            oprot.WriteDouble(_iter46);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TurboTAdd != null && __isset.turboTAdd) {
        field.Name = "turboTAdd";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, TurboTAdd.Count));
          foreach (double _iter47 in TurboTAdd)
          {
            oprot.WriteDouble(_iter47);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (IntakeTAdd != null && __isset.intakeTAdd) {
        field.Name = "intakeTAdd";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, IntakeTAdd.Count));
          foreach (double _iter48 in IntakeTAdd)
          {
            oprot.WriteDouble(_iter48);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GearAdd != null && __isset.gearAdd) {
        field.Name = "gearAdd";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, GearAdd.Count));
          foreach (double _iter49 in GearAdd)
          {
            oprot.WriteDouble(_iter49);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Color is written even when it is 0, because only the flag decides.
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalId) {
        field.Name = "decalId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalId);
        oprot.WriteFieldEnd();
      }
      if (Colors != null && __isset.colors) {
        field.Name = "colors";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // Elements go out in the set's enumeration order. Read does not depend on that order
          // because it adds them into a set again.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, Colors.Count));
          foreach (int _iter50 in Colors)
          {
            oprot.WriteI32(_iter50);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DecalIds != null && __isset.decalIds) {
        field.Name = "decalIds";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I16, DecalIds.Count));
          foreach (short _iter51 in DecalIds)
          {
            oprot.WriteI16(_iter51);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LicenseText != null && __isset.licenseText) {
        field.Name = "licenseText";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LicenseText);
        oprot.WriteFieldEnd();
      }
      if (AssemblyDeliverInfos != null && __isset.assemblyDeliverInfos) {
        field.Name = "assemblyDeliverInfos";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own field list and stop marker inside this field.
        AssemblyDeliverInfos.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.praiseNum) {
        field.Name = "praiseNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PraiseNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.ownerId) {
        field.Name = "ownerId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OwnerId);
        oprot.WriteFieldEnd();
      }
      if (OptimizeAttributeAddMap != null && __isset.optimizeAttributeAddMap) {
        field.Name = "optimizeAttributeAddMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          // The header gives key type I32, value type Double and the entry count. Each key then
          // goes out as its enum's int value followed by its double, so two entries produce the
          // body I32, Double, I32, Double.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, OptimizeAttributeAddMap.Count));
          // Entries follow the order of Keys, and each value is looked up again by its key inside
          // the loop.
          foreach (global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _iter52 in OptimizeAttributeAddMap.Keys)
          {
            oprot.WriteI32((int)_iter52);
            oprot.WriteDouble(OptimizeAttributeAddMap[_iter52]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (OptimizeCountMap != null && __isset.optimizeCountMap) {
        field.Name = "optimizeCountMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          // Same layout as field 16, with one byte per value.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Byte, OptimizeCountMap.Count));
          foreach (global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _iter53 in OptimizeCountMap.Keys)
          {
            oprot.WriteI32((int)_iter53);
            oprot.WriteByte(OptimizeCountMap[_iter53]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CpntStrenLv != null && __isset.cpntStrenLv) {
        field.Name = "cpntStrenLv";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, CpntStrenLv.Count));
          foreach (byte _iter54 in CpntStrenLv)
          {
            oprot.WriteByte(_iter54);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FitCpnt != null && __isset.fitCpnt) {
        field.Name = "fitCpnt";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // Components go out as their int values under an I32 set header, matching the cast Read
          // applies.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, FitCpnt.Count));
          foreach (global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _iter55 in FitCpnt)
          {
            oprot.WriteI32((int)_iter55);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.lossPoint) {
        field.Name = "lossPoint";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LossPoint);
        oprot.WriteFieldEnd();
      }
      // Field 21 depends on the flag alone. The constructor default Delivered is not sent unless
      // CarStatus was assigned or read.
      if (__isset.carStatus) {
        field.Name = "carStatus";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CarStatus);
        oprot.WriteFieldEnd();
      }
      // Read's loop exits only on this marker, so without it a reader would run on into whatever
      // bytes follow.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump of every property in declaration order, regardless of the __isset
    /// flags, so unset numbers print as 0. Values go through StringBuilder.Append: a null string
    /// adds nothing after its label, and lists and dictionaries print their type name rather than
    /// their elements.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarInfo(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",EngineTAdd: ");
      __sb.Append(EngineTAdd);
      __sb.Append(",TurboTAdd: ");
      __sb.Append(TurboTAdd);
      __sb.Append(",IntakeTAdd: ");
      __sb.Append(IntakeTAdd);
      __sb.Append(",GearAdd: ");
      __sb.Append(GearAdd);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",DecalId: ");
      __sb.Append(DecalId);
      __sb.Append(",Colors: ");
      __sb.Append(Colors);
      __sb.Append(",DecalIds: ");
      __sb.Append(DecalIds);
      __sb.Append(",LicenseText: ");
      __sb.Append(LicenseText);
      __sb.Append(",AssemblyDeliverInfos: ");
      // The nested struct is the only value checked for null here, because this line calls
      // ToString on it directly instead of leaving that to Append.
      __sb.Append(AssemblyDeliverInfos== null ? "<null>" : AssemblyDeliverInfos.ToString());
      __sb.Append(",PraiseNum: ");
      __sb.Append(PraiseNum);
      __sb.Append(",OwnerId: ");
      __sb.Append(OwnerId);
      __sb.Append(",OptimizeAttributeAddMap: ");
      __sb.Append(OptimizeAttributeAddMap);
      __sb.Append(",OptimizeCountMap: ");
      __sb.Append(OptimizeCountMap);
      __sb.Append(",CpntStrenLv: ");
      __sb.Append(CpntStrenLv);
      __sb.Append(",FitCpnt: ");
      __sb.Append(FitCpnt);
      __sb.Append(",LossPoint: ");
      __sb.Append(LossPoint);
      __sb.Append(",CarStatus: ");
      // The enum prints by its member name, or by its number when the value has no named member.
      __sb.Append(CarStatus);
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Holds one flag per field, named after the wire field. Each property setter raises its flag
    /// and Write reads them, while nothing in this class lowers one. The struct is public, so a
    /// caller can set a flag back to false to keep a field out of the next Write without changing
    /// its value.
    /// </summary>
    [global::System.Serializable]
    public struct Isset {
      public bool uuid;
      public bool type;
      public bool level;
      public bool engineTAdd;
      public bool turboTAdd;
      public bool intakeTAdd;
      public bool gearAdd;
      public bool color;
      public bool decalId;
      public bool colors;
      public bool decalIds;
      public bool licenseText;
      public bool assemblyDeliverInfos;
      public bool praiseNum;
      public bool ownerId;
      public bool optimizeAttributeAddMap;
      public bool optimizeCountMap;
      public bool cpntStrenLv;
      public bool fitCpnt;
      public bool lossPoint;
      public bool carStatus;
    }

    /// <summary>
    /// Backing storage for the properties. Assigning to these directly, as the constructor does for
    /// _carStatus, bypasses the flags.
    /// </summary>
    private string _uuid;
    private short _type;
    private global::System.Collections.Generic.List<byte> _level;
    private global::System.Collections.Generic.List<double> _engineTAdd;
    private global::System.Collections.Generic.List<double> _turboTAdd;
    private global::System.Collections.Generic.List<double> _intakeTAdd;
    private global::System.Collections.Generic.List<double> _gearAdd;
    private int _color;
    private short _decalId;
    private Thrift.Collections.THashSet<int> _colors;
    private Thrift.Collections.THashSet<short> _decalIds;
    private string _licenseText;
    private global::Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos _assemblyDeliverInfos;
    private int _praiseNum;
    private int _ownerId;
    private global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double> _optimizeAttributeAddMap;
    private global::System.Collections.Generic.Dictionary<global::Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, byte> _optimizeCountMap;
    private global::System.Collections.Generic.List<byte> _cpntStrenLv;
    private Thrift.Collections.THashSet<global::Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> _fitCpnt;
    private int _lossPoint;
    private global::Lantevan.Jallabex.Protocol.RaceBasic.CarStatus _carStatus;

    /// <summary>
    /// Held by value inside CarInfo, so copying __isset to a local and changing the copy does not
    /// affect this instance.
    /// </summary>
    public Isset __isset;
  }

}
