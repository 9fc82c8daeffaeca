/*
 * Thrift struct of 25 numbered fields: a string, a list of CarOperator structs, short and int
 * setup values, byte lists, sets of two enum types, a map from an enum to double, byte counters,
 * doubles and a bool. Every property setter raises its flag in __isset; Read fills properties
 * through those setters, descending into CarOperator.Read for each list entry, and Write emits
 * only flagged fields, with reference-typed fields also needing a non-null value. Each field ID is
 * read and written with one fixed wire type, and a mismatch on read is skipped.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class CarReplayData : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The reference-typed fields (string, lists, sets, map) start null and stay null until
    /// assigned or read; the value-typed ones start at their defaults.
    /// </summary>
    private string _uuid;
    private System.Collections.Generic.List<CarOperator> _operators;
    private short _carID;
    private int _color;
    private short _decalID;
    private System.Collections.Generic.List<byte> _level;
    private int _engineTAdd;
    private int _turboTAdd;
    private int _intakeTAdd;
    private int _gearAdd;
    private int _score;
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _ownedTools;
    private System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double> _opitimizeAdd;
    private System.Collections.Generic.List<byte> _cpntStrenLv;
    private Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> _fitCpnt;
    private int _startR;
    private int _wholeTime;
    private byte _perfectShiftCount;
    private byte _greatShiftCount;
    private byte _goodShiftCount;
    private byte _badShiftCount;
    private int _finishedSpeed;
    private double _timeTo60;
    private double _timeTo100;
    private bool _isPerfectStart;

    /// <summary>
    /// Presence flags, one per field, raised only by the property setters; Write consults them to
    /// decide what to send, and nothing in this class lowers them once raised.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool uuid;
      public bool operators;
      public bool carID;
      public bool color;
      public bool decalID;
      public bool level;
      public bool engineTAdd;
      public bool turboTAdd;
      public bool intakeTAdd;
      public bool gearAdd;
      public bool score;
      public bool ownedTools;
      public bool opitimizeAdd;
      public bool cpntStrenLv;
      public bool fitCpnt;
      public bool startR;
      public bool wholeTime;
      public bool perfectShiftCount;
      public bool greatShiftCount;
      public bool goodShiftCount;
      public bool badShiftCount;
      public bool finishedSpeed;
      public bool timeTo60;
      public bool timeTo100;
      public bool isPerfectStart;
    }

    /// <summary>
    /// A new instance has every flag false and every collection null, so writing it at once yields
    /// a struct containing only the stop marker.
    /// </summary>
    public CarReplayData() {
    }

    public string Uuid
    {
      get
      {
        return _uuid;
      }
      // The flag is raised even when null is assigned; Write still leaves the field out in that
      // case because it also checks for null.
      set
      {
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    /// <summary>
    /// The getter hands out the stored list itself, so adding to it changes what Write sends
    /// without touching the flag; the flag must already be set, by this setter or by Read, for the
    /// entries to go out.
    /// </summary>
    public System.Collections.Generic.List<CarOperator> Operators
    {
      get
      {
        return _operators;
      }
      set
      {
        __isset.operators = true;
        this._operators = value;
      }
    }

    /// <summary>
    /// Sent as I16, so values span -32768 to 32767.
    /// </summary>
    public short CarID
    {
      get
      {
        return _carID;
      }
      set
      {
        __isset.carID = true;
        this._carID = value;
      }
    }

    public int Color
    {
      get
      {
        return _color;
      }
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    public short DecalID
    {
      get
      {
        return _decalID;
      }
      set
      {
        __isset.decalID = true;
        this._decalID = value;
      }
    }

    /// <summary>
    /// Entries are bytes, 0 to 255 each, carried as a list of Byte on the wire.
    /// </summary>
    public System.Collections.Generic.List<byte> Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int EngineTAdd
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

    public int TurboTAdd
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

    public int IntakeTAdd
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

    public int GearAdd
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

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    /// <summary>
    /// Tool values are stored as enum members but sent as I32 integers.
    /// </summary>
    public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> OwnedTools
    {
      get
      {
        return _ownedTools;
      }
      set
      {
        __isset.ownedTools = true;
        this._ownedTools = value;
      }
    }

    /// <summary>
    /// Map from the assembly enum to a double, sent as an I32-to-Double map.
    /// </summary>
    public System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double> OpitimizeAdd
    {
      get
      {
        return _opitimizeAdd;
      }
      set
      {
        __isset.opitimizeAdd = true;
        this._opitimizeAdd = value;
      }
    }

    public System.Collections.Generic.List<byte> CpntStrenLv
    {
      get
      {
        return _cpntStrenLv;
      }
      set
      {
        __isset.cpntStrenLv = true;
        this._cpntStrenLv = value;
      }
    }

    /// <summary>
    /// Component values, like OwnedTools, go over the wire as I32 integers inside a set.
    /// </summary>
    public Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> FitCpnt
    {
      get
      {
        return _fitCpnt;
      }
      set
      {
        __isset.fitCpnt = true;
        this._fitCpnt = value;
      }
    }

    public int StartR
    {
      get
      {
        return _startR;
      }
      set
      {
        __isset.startR = true;
        this._startR = value;
      }
    }

    public int WholeTime
    {
      get
      {
        return _wholeTime;
      }
      set
      {
        __isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    /// <summary>
    /// The four shift counts are single bytes, so each holds 0 to 255.
    /// </summary>
    public byte PerfectShiftCount
    {
      get
      {
        return _perfectShiftCount;
      }
      set
      {
        __isset.perfectShiftCount = true;
        this._perfectShiftCount = value;
      }
    }

    public byte GreatShiftCount
    {
      get
      {
        return _greatShiftCount;
      }
      set
      {
        __isset.greatShiftCount = true;
        this._greatShiftCount = value;
      }
    }

    public byte GoodShiftCount
    {
      get
      {
        return _goodShiftCount;
      }
      set
      {
        __isset.goodShiftCount = true;
        this._goodShiftCount = value;
      }
    }

    public byte BadShiftCount
    {
      get
      {
        return _badShiftCount;
      }
      set
      {
        __isset.badShiftCount = true;
        this._badShiftCount = value;
      }
    }

    public int FinishedSpeed
    {
      get
      {
        return _finishedSpeed;
      }
      set
      {
        __isset.finishedSpeed = true;
        this._finishedSpeed = value;
      }
    }

    public double TimeTo60
    {
      get
      {
        return _timeTo60;
      }
      set
      {
        __isset.timeTo60 = true;
        this._timeTo60 = value;
      }
    }

    public double TimeTo100
    {
      get
      {
        return _timeTo100;
      }
      set
      {
        __isset.timeTo100 = true;
        this._timeTo100 = value;
      }
    }

    public bool IsPerfectStart
    {
      get
      {
        return _isPerfectStart;
      }
      set
      {
        __isset.isPerfectStart = true;
        this._isPerfectStart = value;
      }
    }

    /// <summary>
    /// Consumes one struct: after ReadStructBegin it loops over fields until a Stop field,
    /// dispatches on the field ID, checks that the wire type matches the one expected for that ID,
    /// and either reads the value or skips it. Matched values go through the property setters, so
    /// the flags end up marking the fields that arrived with the right type, on top of any flags
    /// already set on this instance. Fields that never arrive keep their previous values.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop carries no payload, so the loop breaks before ReadFieldEnd.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Every case follows this pattern: the expected wire type reads into the property, and
            // any other type is skipped so the stream stays aligned for the next field.
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one before the elements are added, so a second
                // Read does not append to the first.
                Operators = new System.Collections.Generic.List<CarOperator>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The loop runs the count from the list header; a header of 3 means three
                // CarOperator.Read calls, each consuming one nested struct up to its own stop
                // marker.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarOperator _elem3;
                  _elem3 = new CarOperator();
                  // The nested Read does its own ReadStructBegin and ReadStructEnd, so the outer
                  // reader resumes right after that element.
                  _elem3.Read(iprot);
                  Operators.Add(_elem3);
                }
                // ReadListEnd closes the list before the field end, pairing with the ReadListBegin
                // above.
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I16) {
              // Field 3 must arrive as I16; an I32 under ID 3 is skipped and CarID keeps its prior
              // value.
              CarID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Level = new System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  byte _elem6;
                  // Each element is read as one byte, the same encoding Write uses for this list.
                  _elem6 = iprot.ReadByte();
                  Level.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EngineTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TurboTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              IntakeTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GearAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A new set replaces any earlier one; as a hash set it keeps a repeated value
                // once, so a header count of 4 holding two equal values leaves 3 entries.
                OwnedTools = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
                Thrift.Protocol.TSet _set7 = iprot.ReadSetBegin();
                for( int _i8 = 0; _i8 < _set7.Count; ++_i8)
                {
                  Lantevan.JallaBex.Protocol.Common.ToolType _elem9;
                  // The integer is cast straight to the enum; C# enum casts do not check the
                  // value, so an integer with no named member is still stored.
                  _elem9 = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
                  OwnedTools.Add(_elem9);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // A fresh dictionary replaces any earlier one for each read of field 13.
                OpitimizeAdd = new System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double>();
                Thrift.Protocol.TMap _map10 = iprot.ReadMapBegin();
                // For a header count of 2, the loop reads key, value, key, value.
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _key12;
                  double _val13;
                  // Each entry is a key read as I32 and then its value as Double; this order must
                  // match Write.
                  _key12 = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
                  _val13 = iprot.ReadDouble();
                  // The indexer overwrites, so if a key appears twice the later value wins:
                  // entries (k, 1.5) then (k, 2.0) leave k mapped to 2.0.
                  OpitimizeAdd[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Same shape as field 6: a new byte list filled with the header's count of single
                // bytes.
                CpntStrenLv = new System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  byte _elem16;
                  _elem16 = iprot.ReadByte();
                  CpntStrenLv.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // Component enums are read like the tool set: cast from I32 without checks and
                // deduplicated by the set.
                FitCpnt = new Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent>();
                Thrift.Protocol.TSet _set17 = iprot.ReadSetBegin();
                for( int _i18 = 0; _i18 < _set17.Count; ++_i18)
                {
                  Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _elem19;
                  _elem19 = (Lantevan.Jallabex.Protocol.RaceBasic.CarComponent)iprot.ReadI32();
                  FitCpnt.Add(_elem19);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartR = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            // A count sent with a wider integer type is skipped rather than narrowed, leaving the
            // property and its flag unchanged.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              PerfectShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GreatShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GoodShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              BadShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FinishedSpeed = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            // Doubles must arrive as TType.Double; an integer-typed field 23 is skipped, not
            // converted.
            if (field.Type == Thrift.Protocol.TType.Double) {
              TimeTo60 = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TimeTo100 = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsPerfectStart = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 25 are skipped by type, so senders with extra fields can still be
          // read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for every non-stop field, including skipped ones, to close the field opened by
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      // Closes the struct opened at the start; each nested CarOperator read in field 2 has already
      // closed its own.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the struct frame, then each field in ascending ID order when its flag is set, then the
    /// stop marker. Value-typed fields need only the flag; string, list, set and map fields also
    /// need a non-null value. The same TField object is reused, with its name, type and ID reset
    /// before every WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarReplayData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Uuid is left out even when flagged, so a setter call with null produces no field 1.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      // The operator list follows the same rule: a null list is skipped even when flagged, while
      // an empty non-null list is written with count 0.
      if (Operators != null && __isset.operators) {
        field.Name = "operators";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type Struct and the current count; each CarOperator then
          // writes itself as a full nested struct.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Operators.Count));
          foreach (CarOperator _iter20 in Operators)
          {
            // Each element's own Write applies its flags, so an operator with nothing set is
            // written as an empty struct.
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Value-typed fields have no null to check: a flagged CarID of 0 is still sent, while an
      // unflagged one is omitted.
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarID);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalID) {
        field.Name = "decalID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalID);
        oprot.WriteFieldEnd();
      }
      // Level is likewise skipped when null; an empty list goes out as a header with count 0 and
      // no elements.
      if (Level != null && __isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Elements go out as single bytes, matching the Byte reads in Read.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, Level.Count));
          foreach (byte _iter21 in Level)
          {
            oprot.WriteByte(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.engineTAdd) {
        field.Name = "engineTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EngineTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.turboTAdd) {
        field.Name = "turboTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TurboTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.intakeTAdd) {
        field.Name = "intakeTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IntakeTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearAdd) {
        field.Name = "gearAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GearAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (OwnedTools != null && __isset.ownedTools) {
        field.Name = "ownedTools";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // Enum members are written as their integer values, the inverse of the cast in Read.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, OwnedTools.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.ToolType _iter22 in OwnedTools)
          {
            oprot.WriteI32((int)_iter22);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (OpitimizeAdd != null && __isset.opitimizeAdd) {
        field.Name = "opitimizeAdd";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          // The map header gives key type I32, value type Double and the entry count before the
          // pairs follow.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, OpitimizeAdd.Count));
          // Pairs are written in the dictionary's enumeration order, key first then value, which
          // Read consumes in the same key-then-value order.
          foreach (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _iter23 in OpitimizeAdd.Keys)
          {
            oprot.WriteI32((int)_iter23);
            oprot.WriteDouble(OpitimizeAdd[_iter23]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CpntStrenLv != null && __isset.cpntStrenLv) {
        field.Name = "cpntStrenLv";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, CpntStrenLv.Count));
          foreach (byte _iter24 in CpntStrenLv)
          {
            oprot.WriteByte(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FitCpnt != null && __isset.fitCpnt) {
        field.Name = "fitCpnt";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, FitCpnt.Count));
          foreach (Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _iter25 in FitCpnt)
          {
            oprot.WriteI32((int)_iter25);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.startR) {
        field.Name = "startR";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartR);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      // Each of fields 18 to 21 is one byte on the wire.
      if (__isset.perfectShiftCount) {
        field.Name = "perfectShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(PerfectShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.greatShiftCount) {
        field.Name = "greatShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GreatShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.goodShiftCount) {
        field.Name = "goodShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GoodShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.badShiftCount) {
        field.Name = "badShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(BadShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishedSpeed) {
        field.Name = "finishedSpeed";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinishedSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo60) {
        field.Name = "timeTo60";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeTo60);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo100) {
        field.Name = "timeTo100";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeTo100);
        oprot.WriteFieldEnd();
      }
      // The bool goes out as Bool so Read's TType.Bool check matches.
      if (__isset.isPerfectStart) {
        field.Name = "isPerfectStart";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsPerfectStart);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written unconditionally, so even an instance with no flags produces a
      // valid, empty struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Every property is printed whether flagged or not: unset numbers show their defaults and null
    /// references append nothing, so the output cannot tell an unset field from a zero.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarReplayData(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(",Operators: ");
      __sb.Append(Operators);
      __sb.Append(",CarID: ");
      __sb.Append(CarID);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",DecalID: ");
      __sb.Append(DecalID);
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
      __sb.Append(",Score: ");
      __sb.Append(Score);
      __sb.Append(",OwnedTools: ");
      __sb.Append(OwnedTools);
      __sb.Append(",OpitimizeAdd: ");
      __sb.Append(OpitimizeAdd);
      __sb.Append(",CpntStrenLv: ");
      __sb.Append(CpntStrenLv);
      __sb.Append(",FitCpnt: ");
      __sb.Append(FitCpnt);
      __sb.Append(",StartR: ");
      __sb.Append(StartR);
      __sb.Append(",WholeTime: ");
      __sb.Append(WholeTime);
      __sb.Append(",PerfectShiftCount: ");
      __sb.Append(PerfectShiftCount);
      __sb.Append(",GreatShiftCount: ");
      __sb.Append(GreatShiftCount);
      __sb.Append(",GoodShiftCount: ");
      __sb.Append(GoodShiftCount);
      __sb.Append(",BadShiftCount: ");
      __sb.Append(BadShiftCount);
      __sb.Append(",FinishedSpeed: ");
      __sb.Append(FinishedSpeed);
      __sb.Append(",TimeTo60: ");
      __sb.Append(TimeTo60);
      __sb.Append(",TimeTo100: ");
      __sb.Append(TimeTo100);
      __sb.Append(",IsPerfectStart: ");
      __sb.Append(IsPerfectStart);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
