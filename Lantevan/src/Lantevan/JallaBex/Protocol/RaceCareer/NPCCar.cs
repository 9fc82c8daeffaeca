/*
 * Describes a car as a Thrift struct of nine fields: a 16-bit car id, a list of bytes, five 32-bit
 * integers, a 16-bit decal id and a map from CarAssembly to double. Each setter raises a flag in
 * __isset, and Read assigns through the setters. Write emits a field only when its flag is up and,
 * for the list and map, only when the collection is not null. Fields are written in ID order 1 to
 * 9 and closed with a stop marker. Wire types must match exactly on read, so a 16-bit field sent
 * as 32-bit is skipped, not converted.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class NPCCar : Thrift.Protocol.TBase
  {
    private short _carID;
    private System.Collections.Generic.List<byte> _level;
    private int _engineTAdd;
    private int _turboTAdd;
    private int _intakeTAdd;
    private int _gearAdd;
    private int _color;
    private short _decalID;
    private System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double> _opitimizeAdd;

    /// <summary>
    /// Flags start false, so a fresh NPCCar writes nothing but the stop marker. Setting CarID to 0
    /// flags it and puts a zero on the wire.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carID;
      public bool level;
      public bool engineTAdd;
      public bool turboTAdd;
      public bool intakeTAdd;
      public bool gearAdd;
      public bool color;
      public bool decalID;
      public bool opitimizeAdd;
    }

    public NPCCar() {
    }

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
            // Field 1 is accepted only as I16. Any other wire type for this ID is skipped, and
            // CarID keeps its previous value and flag.
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The list is rebuilt from scratch and filled with exactly the count from its
                // header, one byte per element. A header count of 0 yields an empty list that is
                // still flagged and is written back as an empty list.
                Level = new System.Collections.Generic.List<byte>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  byte _elem3;
                  _elem3 = iprot.ReadByte();
                  Level.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EngineTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TurboTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              IntakeTAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GearAdd = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // DecalID travels as I16 like CarID, so it is limited to the short range on both read
            // and write.
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // The map is rebuilt on each occurrence of field 9, discarding any earlier entries
                // rather than merging with them.
                OpitimizeAdd = new System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double>();
                Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _key6;
                  double _val7;
                  // Keys arrive as I32 and are cast to CarAssembly without a range check, so
                  // numbers with no named member still become keys.
                  _key6 = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
                  _val7 = iprot.ReadDouble();
                  // The indexer overwrites, so a key that appears twice in one map keeps the later
                  // double instead of raising an error. For example, entries (2, 1.5) then (2,
                  // 3.0) leave key 2 mapped to 3.0 in a dictionary of one entry.
                  OpitimizeAdd[_key6] = _val7;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NPCCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarID);
        oprot.WriteFieldEnd();
      }
      if (Level != null && __isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Byte elements and Level.Count, and the loop writes exactly that
          // many, so a reader stays aligned.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, Level.Count));
          foreach (byte _iter8 in Level)
          {
            oprot.WriteByte(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.engineTAdd) {
        field.Name = "engineTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EngineTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.turboTAdd) {
        field.Name = "turboTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TurboTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.intakeTAdd) {
        field.Name = "intakeTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IntakeTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearAdd) {
        field.Name = "gearAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GearAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalID) {
        field.Name = "decalID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalID);
        oprot.WriteFieldEnd();
      }
      if (OpitimizeAdd != null && __isset.opitimizeAdd) {
        field.Name = "opitimizeAdd";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // Keys are declared as I32 and values as Double, matching how Read decodes them. Each
          // key is cast back to int before it is written.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Double, OpitimizeAdd.Count));
          // Values are looked up by key while the keys are enumerated, so the dictionary must not
          // be modified during this loop; a Dictionary changed mid-enumeration throws.
          foreach (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _iter9 in OpitimizeAdd.Keys)
          {
            oprot.WriteI32((int)_iter9);
            oprot.WriteDouble(OpitimizeAdd[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("NPCCar(");
      __sb.Append("CarID: ");
      __sb.Append(CarID);
      __sb.Append(",Level: ");
      // Level and OpitimizeAdd are appended through the collections' own ToString, so their
      // contents do not appear element by element.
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
      __sb.Append(",DecalID: ");
      __sb.Append(DecalID);
      __sb.Append(",OpitimizeAdd: ");
      __sb.Append(OpitimizeAdd);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
