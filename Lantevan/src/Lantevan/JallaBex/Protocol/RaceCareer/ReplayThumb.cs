/*
 * Holds a replay summary (a nested CareerPerformance plus timing, speed, decal, car and tier
 * values) and converts it to and from the Thrift wire format. Every property setter raises a
 * matching flag in __isset, and Write emits only flagged fields, so a value never assigned is left
 * off the wire rather than sent as zero. Read walks incoming fields by numeric ID, checks each
 * wire type, and routes values through the same setters, so a decoded object flags exactly the
 * fields that arrived. The ID and type pairs in Read and Write must stay in step for the struct to
 * round-trip.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  /// <summary>
  /// Auto generated, do not modify!
  /// </summary>
  [System.Serializable]
  public class ReplayThumb : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The default of -1 is written straight to the backing field, bypassing the setter, so
    /// __isset.decalID stays false: a fresh object reports DecalID as -1, but Write leaves field 7
    /// out until DecalID is assigned.
    /// </summary>
    public ReplayThumb() {
      this._decalID = -1;
    }

    /// <summary>
    /// Nested record sent as field 1; Write needs it both flagged and non-null, so assigning null
    /// raises the flag yet sends nothing.
    /// </summary>
    private CareerPerformance _performance;

    public CareerPerformance Performance {
      get {
        return _performance;
      }
      set {
        __isset.performance = true;
        this._performance = value;
      }
    }

    private int _tier;

    public int Tier {
      get {
        return _tier;
      }
      set {
        __isset.tier = true;
        this._tier = value;
      }
    }

    private int _wholeTime;

    public int WholeTime {
      get {
        return _wholeTime;
      }
      set {
        __isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    private int _finishedSpeed;

    public int FinishedSpeed {
      get {
        return _finishedSpeed;
      }
      set {
        __isset.finishedSpeed = true;
        this._finishedSpeed = value;
      }
    }

    private int _timeTo60;

    public int TimeTo60 {
      get {
        return _timeTo60;
      }
      set {
        __isset.timeTo60 = true;
        this._timeTo60 = value;
      }
    }

    private int _timeTo100;

    public int TimeTo100 {
      get {
        return _timeTo100;
      }
      set {
        __isset.timeTo100 = true;
        this._timeTo100 = value;
      }
    }

    private short _decalID;

    public short DecalID {
      get {
        return _decalID;
      }
      set {
        __isset.decalID = true;
        this._decalID = value;
      }
    }

    private short _carId;

    public short CarId {
      get {
        return _carId;
      }
      set {
        __isset.carId = true;
        this._carId = value;
      }
    }

    private short _carScore;

    public short CarScore {
      get {
        return _carScore;
      }
      set {
        __isset.carScore = true;
        this._carScore = value;
      }
    }

    private string _carUuid;

    public string CarUuid {
      get {
        return _carUuid;
      }
      set {
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }


    /// <summary>
    /// Presence flags, one per property; the setters only ever set them to true, so assigning any
    /// value, even 0, marks the field for writing. Because this is a public struct field, a caller
    /// can also clear a flag directly to drop a field from the output.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool performance;
      public bool tier;
      public bool wholeTime;
      public bool finishedSpeed;
      public bool timeTo60;
      public bool timeTo100;
      public bool decalID;
      public bool carId;
      public bool carScore;
      public bool carUuid;
    }

    /// <summary>
    /// Consumes fields until the Stop marker. A field whose ID is unknown, or whose wire type
    /// differs from the expected one, is skipped rather than rejected; for example, field 7
    /// arriving as I32 instead of I16 is discarded, and DecalID keeps its prior value (-1 on a new
    /// object) with its flag unset. Fields absent from the input leave existing values and flags
    /// untouched, so reading into a reused object can mix old and new data.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh CareerPerformance replaces any earlier one and reads its own nested fields
              // from the same protocol before this loop goes on.
              Performance = new CareerPerformance();
              Performance.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FinishedSpeed = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TimeTo60 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TimeTo100 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalID = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarScore = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs for every field, skipped ones included, which keeps the protocol's
        // begin and end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReplayThumb");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block overwrites Name, Type and ID before
      // WriteFieldBegin, so those three assignments must stay together.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Performance != null && __isset.performance) {
        field.Name = "performance";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Performance.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishedSpeed) {
        field.Name = "finishedSpeed";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinishedSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo60) {
        field.Name = "timeTo60";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeTo60);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo100) {
        field.Name = "timeTo100";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeTo100);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalID) {
        field.Name = "decalID";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalID);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.carScore) {
        field.Name = "carScore";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarScore);
        oprot.WriteFieldEnd();
      }
      // Like Performance, CarUuid is written only when it is both flagged and non-null.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read; without it a reader would go on consuming
      // the following bytes as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property regardless of its __isset flag, so unset numbers appear as 0 (DecalID
    /// as -1) and cannot be told apart from values that were actually sent.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReplayThumb(");
      __sb.Append("Performance: ");
      __sb.Append(Performance== null ? "<null>" : Performance.ToString());
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",WholeTime: ");
      __sb.Append(WholeTime);
      __sb.Append(",FinishedSpeed: ");
      __sb.Append(FinishedSpeed);
      __sb.Append(",TimeTo60: ");
      __sb.Append(TimeTo60);
      __sb.Append(",TimeTo100: ");
      __sb.Append(TimeTo100);
      __sb.Append(",DecalID: ");
      __sb.Append(DecalID);
      __sb.Append(",CarId: ");
      __sb.Append(CarId);
      __sb.Append(",CarScore: ");
      __sb.Append(CarScore);
      __sb.Append(",CarUuid: ");
      // StringBuilder.Append with a null string adds nothing, so a null CarUuid shows as an empty
      // value, unlike Performance, which prints <null>.
      __sb.Append(CarUuid);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
