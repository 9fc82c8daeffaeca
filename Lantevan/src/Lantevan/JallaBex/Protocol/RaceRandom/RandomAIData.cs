/*
 * Holds the setup for an AI opponent's car as a Thrift struct with ten optional fields. Every
 * property setter raises the matching flag in __isset, and Read assigns through those setters, so
 * after Read the flags mark exactly which fields arrived with the expected wire type. Write goes
 * through the fields in ID order. It emits a field when its flag is set, and for the list and the
 * string only when the value is also non-null. It then closes with a Stop marker that Read's loop
 * waits for. ToString ignores the flags and prints every current value.
 */
namespace Lantevan.Jallabex.Protocol.RaceRandom
{
  /// <summary>
  /// Setup of an AI opponent's car. Each field is optional and is sent only when its __isset flag
  /// is true. Wire IDs run from 1 to 10 in declaration order.
  /// </summary>
  [System.Serializable]
  public class RandomAIData : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The setter stores the caller's list itself, not a copy, so changes the caller makes to that
    /// list later show up in the next Write.
    /// </summary>
    private System.Collections.Generic.List<byte> _assemblyLevels;
    private int _score;
    private int _engineTAdd;
    private int _turboTAdd;
    private int _intakeTAdd;
    private int _gearAdd;
    private int _color;
    /// <summary>
    /// DecalId and CarType are 16-bit, so they hold only -32768 to 32767 and go on the wire as I16,
    /// unlike the I32 fields around them.
    /// </summary>
    private short _decalId;
    private string _licenseText;
    private short _carType;
    /// <summary>
    /// Setters set these flags and nothing clears them, so a default-valued field that was assigned
    /// explicitly is still written.
    /// </summary>
    public RandomAIData.Isset __isset;

    /// <summary>
    /// A new instance has every flag false and every reference null, so writing it straight away
    /// produces an empty struct holding only the Stop marker.
    /// </summary>
    public RandomAIData()
    {
    }

    public System.Collections.Generic.List<byte> AssemblyLevels
    {
      set
      {
        // The flag is raised even when value is null, but Write still omits the list because it
        // also tests for null.
        this.__isset.assemblyLevels = true;
        this._assemblyLevels = value;
      }
      get
      {
        return this._assemblyLevels;
      }
    }

    public int Score
    {
      set
      {
        // Assigning 0 still raises the flag, so Score = 0 is sent as field 2 with value 0, while a
        // Score never assigned is not sent at all.
        this.__isset.score = true;
        this._score = value;
      }
      get
      {
        return this._score;
      }
    }

    public int EngineTAdd
    {
      set
      {
        this.__isset.engineTAdd = true;
        this._engineTAdd = value;
      }
      get
      {
        return this._engineTAdd;
      }
    }

    public int TurboTAdd
    {
      set
      {
        this.__isset.turboTAdd = true;
        this._turboTAdd = value;
      }
      get
      {
        return this._turboTAdd;
      }
    }

    public int IntakeTAdd
    {
      set
      {
        this.__isset.intakeTAdd = true;
        this._intakeTAdd = value;
      }
      get
      {
        return this._intakeTAdd;
      }
    }

    public int GearAdd
    {
      set
      {
        this.__isset.gearAdd = true;
        this._gearAdd = value;
      }
      get
      {
        return this._gearAdd;
      }
    }

    public int Color
    {
      set
      {
        this.__isset.color = true;
        this._color = value;
      }
      get
      {
        return this._color;
      }
    }

    public short DecalId
    {
      set
      {
        this.__isset.decalId = true;
        this._decalId = value;
      }
      get
      {
        return this._decalId;
      }
    }

    public string LicenseText
    {
      set
      {
        this.__isset.licenseText = true;
        this._licenseText = value;
      }
      get
      {
        return this._licenseText;
      }
    }

    public short CarType
    {
      set
      {
        this.__isset.carType = true;
        this._carType = value;
      }
      get
      {
        return this._carType;
      }
    }

    /// <summary>
    /// Reads until Stop, and fields may come in any order. An unknown ID, or a wire type different
    /// from the one Write uses, is skipped. DecalId and CarType must arrive as I16, not I32.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Reaching a Stop marker is the loop's only normal exit, so the stream must contain one
        // after this struct's last field.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
          break;
        // Dispatch is by field ID first and wire type second, so a known ID with the wrong type
        // goes to the Skip branch of its own case rather than to default.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List)
            {
              // AssemblyLevels is rebuilt on each occurrence of field 1. Each element is one byte,
              // so levels are limited to 0 to 255.
              this.AssemblyLevels = new System.Collections.Generic.List<byte>();
              Thrift.Protocol.TList tlist = iprot.ReadListBegin();
              for (int index = 0; index < tlist.Count; ++index)
              {
                // The element count comes from the list header. For a header with count 3, this
                // reads three single bytes and leaves a three-element list.
                byte instance = iprot.ReadByte();
                this.AssemblyLevels.Add(instance);
              }
              iprot.ReadListEnd();
            }
            else
            {
              // Skip consumes the whole value of the reported type, including any nested lists or
              // structs, so the next ReadFieldBegin starts at the following field header.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              // Assignment goes through the property, so a 0 read from the wire still marks score
              // as present.
              this.Score = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.EngineTAdd = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.TurboTAdd = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.IntakeTAdd = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.GearAdd = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.Color = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I16)
            {
              // For example, a peer that sends field 8 as I32 has it skipped, which leaves DecalId
              // at 0 with its flag false.
              this.DecalId = iprot.ReadI16();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String)
            {
              this.LicenseText = iprot.ReadString();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I16)
            {
              this.CarType = iprot.ReadI16();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs, such as an eleventh field from a newer peer, are skipped by their type
            // so the rest of the struct is still read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd follows every field, whether read or skipped, keeping the begin and end
        // calls paired for the protocol.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Each block's ID and type must match the corresponding Read case. Value fields are written by
    /// flag alone, while the list and string also require non-null.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("RandomAIData");
      oprot.WriteStructBegin(tstruct);
      // One TField is reused for all blocks. Each block sets Name, Type and ID before
      // WriteFieldBegin, so nothing from the previous field carries over.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An empty but non-null list is still written, as a list header with count 0, and it reads
      // back as an empty list rather than null.
      if (this.AssemblyLevels != null && this.__isset.assemblyLevels)
      {
        field.Name = "assemblyLevels";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = (short) 1;
        oprot.WriteFieldBegin(field);
        // The element type is declared as Byte to match ReadByte in Read. Declaring a different
        // type would make readers mis-parse the list.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, this.AssemblyLevels.Count));
        using (System.Collections.Generic.List<byte>.Enumerator enumerator = this.AssemblyLevels.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            byte current = enumerator.Current;
            oprot.WriteByte(current);
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Value fields cannot be null, so only the flag decides. A field left unassigned is omitted,
      // and the reader keeps its 0 with the flag false.
      if (this.__isset.score)
      {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Score);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.engineTAdd)
      {
        field.Name = "engineTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.EngineTAdd);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.turboTAdd)
      {
        field.Name = "turboTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.TurboTAdd);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.intakeTAdd)
      {
        field.Name = "intakeTAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.IntakeTAdd);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.gearAdd)
      {
        field.Name = "gearAdd";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.GearAdd);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.color)
      {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Color);
        oprot.WriteFieldEnd();
      }
      // DecalId is written with WriteI16, which matches the I16 check in case 8 of Read, so both
      // sides agree on the 16-bit width.
      if (this.__isset.decalId)
      {
        field.Name = "decalId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = (short) 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.DecalId);
        oprot.WriteFieldEnd();
      }
      // A flagged but null LicenseText is omitted, so the reader sees it as absent rather than
      // empty. An empty string is still written.
      if (this.LicenseText != null && this.__isset.licenseText)
      {
        field.Name = "licenseText";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = (short) 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.LicenseText);
        oprot.WriteFieldEnd();
      }
      // CarType uses the highest ID, 10. Any added field needs an ID not used here and a matching
      // case in Read, or readers will skip it.
      if (this.__isset.carType)
      {
        field.Name = "carType";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = (short) 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.CarType);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// AssemblyLevels prints as its type name, not its bytes. A null LicenseText appends nothing.
    /// </summary>
    public override string ToString()
    {
      // Unset fields print their defaults, so an unassigned Score and a Score set to 0 both appear
      // as "Score: 0".
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("RandomAIData(");
      stringBuilder.Append("AssemblyLevels: ");
      stringBuilder.Append(this.AssemblyLevels);
      stringBuilder.Append(",Score: ");
      stringBuilder.Append(this.Score);
      stringBuilder.Append(",EngineTAdd: ");
      stringBuilder.Append(this.EngineTAdd);
      stringBuilder.Append(",TurboTAdd: ");
      stringBuilder.Append(this.TurboTAdd);
      stringBuilder.Append(",IntakeTAdd: ");
      stringBuilder.Append(this.IntakeTAdd);
      stringBuilder.Append(",GearAdd: ");
      stringBuilder.Append(this.GearAdd);
      stringBuilder.Append(",Color: ");
      stringBuilder.Append(this.Color);
      stringBuilder.Append(",DecalId: ");
      stringBuilder.Append(this.DecalId);
      stringBuilder.Append(",LicenseText: ");
      stringBuilder.Append(this.LicenseText);
      stringBuilder.Append(",CarType: ");
      stringBuilder.Append(this.CarType);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// There is one flag per field, all false by default. Because Isset is a struct, copying
    /// __isset out and changing the copy does not affect this object.
    /// </summary>
    [System.Serializable]
    public struct Isset
    {
      public bool assemblyLevels;
      public bool score;
      public bool engineTAdd;
      public bool turboTAdd;
      public bool intakeTAdd;
      public bool gearAdd;
      public bool color;
      public bool decalId;
      public bool licenseText;
      public bool carType;
    }
  }
}
