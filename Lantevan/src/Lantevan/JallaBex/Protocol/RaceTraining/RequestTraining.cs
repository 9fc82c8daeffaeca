/*
 * Holds one training request as a ten-field Thrift struct and converts it to and from a TProtocol
 * stream. Each property setter also raises the matching flag in __isset, and Write emits only
 * flagged fields, so a field that was never assigned is left off the wire rather than sent as its
 * default. Read goes through the same setters, so after decoding the flags show exactly which
 * fields arrived with the expected wire type. ToString prints every field whatever its flag.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace  Lantevan.Jallabex.Protocol.RaceTraining
{
  [Serializable]
  public class RequestTraining : TBase
  {
    /// <summary>
    /// Wire field 1, read as I32. Any int from the stream is cast to TrainingOperator as is, so
    /// values outside the enum's named members can appear here.
    /// </summary>
    private TrainingOperator _op;
    private int _userId;
    /// <summary>
    /// Nested struct sent as field 3. Write leaves it out while it is null, even if its flag is
    /// set.
    /// </summary>
    private TrainingPerformance _performance;
    private int _tier;
    private int _wholeTime;
    private int _finishedSpeed;
    private int _timeTo60;
    private int _timeTo100;
    /// <summary>
    /// Field 9, the only field given a non-zero starting value, which the constructor sets.
    /// </summary>
    private short _decalID;
    private short _carId;
    /// <summary>
    /// Public presence flags. Setting one by hand without assigning the field makes Write send the
    /// field's current value, for example -1 for decalID on a fresh instance.
    /// </summary>
    public RequestTraining.Isset __isset;

    /// <summary>
    /// Presets DecalID to -1 without raising __isset.decalID. A new instance therefore returns -1
    /// from the getter but still leaves field 9 out on Write.
    /// </summary>
    public RequestTraining()
    {
      this._decalID = -1;
    }

    /// <summary>
    /// 用户操作
    /// 
    /// <seealso cref="TrainingOperator" />
    /// </summary>
    public TrainingOperator Op
    {
      get => this._op;
      set
      {
        this.__isset.op = true;
        this._op = value;
      }
    }

    public int UserId
    {
      get => this._userId;
      set
      {
        this.__isset.userId = true;
        this._userId = value;
      }
    }

    public TrainingPerformance Performance
    {
      get => this._performance;
      set
      {
        this.__isset.performance = true;
        this._performance = value;
      }
    }

    public int Tier
    {
      get => this._tier;
      set
      {
        this.__isset.tier = true;
        this._tier = value;
      }
    }

    public int WholeTime
    {
      get => this._wholeTime;
      set
      {
        this.__isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    public int FinishedSpeed
    {
      get => this._finishedSpeed;
      set
      {
        this.__isset.finishedSpeed = true;
        this._finishedSpeed = value;
      }
    }

    public int TimeTo60
    {
      get => this._timeTo60;
      set
      {
        this.__isset.timeTo60 = true;
        this._timeTo60 = value;
      }
    }

    public int TimeTo100
    {
      get => this._timeTo100;
      set
      {
        this.__isset.timeTo100 = true;
        this._timeTo100 = value;
      }
    }

    public short DecalID
    {
      get => this._decalID;
      set
      {
        this.__isset.decalID = true;
        this._decalID = value;
      }
    }

    public short CarId
    {
      get => this._carId;
      set
      {
        this.__isset.carId = true;
        this._carId = value;
      }
    }

    /// <summary>
    /// Decodes fields in whatever order they arrive until a Stop marker. Each known ID is accepted
    /// only with its expected wire type; a mismatched type or an unknown ID is skipped whole.
    /// Nothing is reset first, so fields absent from the stream keep their earlier values and
    /// flags.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type != TType.Stop)
        {
          switch (field.ID)
          {
            case 1:
              // A field 1 that arrives with a type other than I32 is skipped, and Op and its flag
              // stay as they were.
              if (field.Type == TType.I32)
              {
                this.Op = (TrainingOperator) iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 2:
              if (field.Type == TType.I32)
              {
                this.UserId = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 3:
              if (field.Type == TType.Struct)
              {
                // A new TrainingPerformance replaces any earlier one and reads its own nested
                // fields up to its own Stop before this loop continues.
                this.Performance = new TrainingPerformance();
                this.Performance.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 4:
              if (field.Type == TType.I32)
              {
                this.Tier = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 5:
              if (field.Type == TType.I32)
              {
                this.WholeTime = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 6:
              if (field.Type == TType.I32)
              {
                this.FinishedSpeed = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 7:
              if (field.Type == TType.I32)
              {
                this.TimeTo60 = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 8:
              if (field.Type == TType.I32)
              {
                this.TimeTo100 = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 9:
              if (field.Type == TType.I16)
              {
                this.DecalID = iprot.ReadI16();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 10:
              if (field.Type == TType.I16)
              {
                this.CarId = iprot.ReadI16();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            default:
              // Skip consumes the unknown field's entire value, however deeply nested, so the next
              // ReadFieldBegin starts at a field header.
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ascending ID order, each only when its __isset flag is true, and then the
    /// Stop marker that ends the reading loop on the other side. One TField instance is reused and
    /// overwritten for every field.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structure1 = new TStruct(nameof (RequestTraining));
      oprot.WriteStructBegin(structure1);
      TField tfield = new TField();
      if (this.__isset.op)
      {
        tfield.Name = "op";
        tfield.Type = TType.I32;
        tfield.ID = 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32((int) this.Op);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.userId)
      {
        tfield.Name = "userId";
        tfield.Type = TType.I32;
        tfield.ID = 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.UserId);
        oprot.WriteFieldEnd();
      }
      // Needs both a value and the flag. Assigning null through the property raises the flag but
      // still leaves field 3 out.
      if (this.Performance != null && this.__isset.performance)
      {
        tfield.Name = "performance";
        tfield.Type = TType.Struct;
        tfield.ID = 3;
        oprot.WriteFieldBegin(tfield);
        this.Performance.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.tier)
      {
        tfield.Name = "tier";
        tfield.Type = TType.I32;
        tfield.ID = 4;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.Tier);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.wholeTime)
      {
        tfield.Name = "wholeTime";
        tfield.Type = TType.I32;
        tfield.ID = 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.WholeTime);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.finishedSpeed)
      {
        tfield.Name = "finishedSpeed";
        tfield.Type = TType.I32;
        tfield.ID = 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.FinishedSpeed);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.timeTo60)
      {
        tfield.Name = "timeTo60";
        tfield.Type = TType.I32;
        tfield.ID = 7;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.TimeTo60);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.timeTo100)
      {
        tfield.Name = "timeTo100";
        tfield.Type = TType.I32;
        tfield.ID = 8;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.TimeTo100);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.decalID)
      {
        tfield.Name = "decalID";
        tfield.Type = TType.I16;
        tfield.ID = 9;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI16(this.DecalID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.carId)
      {
        tfield.Name = "carId";
        tfield.Type = TType.I16;
        tfield.ID = 10;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI16(this.CarId);
        oprot.WriteFieldEnd();
      }
      // Read only leaves its loop on Stop, so this marker must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all ten fields whether or not they are flagged, so unset ones show their defaults,
    /// for example DecalID: -1 on a fresh instance. A null Performance prints as &lt;null&gt;.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RequestTraining(");
      stringBuilder.Append("Op: ");
      stringBuilder.Append(this.Op);
      stringBuilder.Append(",UserId: ");
      stringBuilder.Append(this.UserId);
      stringBuilder.Append(",Performance: ");
      string performanceText;
      if (this.Performance != null)
        performanceText = this.Performance.ToString();
      else
        performanceText = "<null>";
      stringBuilder.Append(performanceText);
      stringBuilder.Append(",Tier: ");
      stringBuilder.Append(this.Tier);
      stringBuilder.Append(",WholeTime: ");
      stringBuilder.Append(this.WholeTime);
      stringBuilder.Append(",FinishedSpeed: ");
      stringBuilder.Append(this.FinishedSpeed);
      stringBuilder.Append(",TimeTo60: ");
      stringBuilder.Append(this.TimeTo60);
      stringBuilder.Append(",TimeTo100: ");
      stringBuilder.Append(this.TimeTo100);
      stringBuilder.Append(",DecalID: ");
      stringBuilder.Append(this.DecalID);
      stringBuilder.Append(",CarId: ");
      stringBuilder.Append(this.CarId);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One flag per field, all false in a new instance. They are raised by the property setters or
    /// by hand, and this class never clears them.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool op;
      public bool userId;
      public bool performance;
      public bool tier;
      public bool wholeTime;
      public bool finishedSpeed;
      public bool timeTo60;
      public bool timeTo100;
      public bool decalID;
      public bool carId;
    }
  }
}
