/*
 * Carries seven values of mixed wire types between this program and a Thrift protocol: a
 * CarAssembly coded as I32, three other I32 values, a double and two bools. Setters flag each
 * value in __isset, Read fills the object through those setters, and Write emits only flagged
 * fields with IDs 1 to 7 in order, ending with a stop marker. AssemblyDeliverInfos reads and
 * writes instances of this type as map values, so any change to this field layout also changes
 * that map's encoding.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class AssemblyDeliverInfo : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Stored as CarAssembly but carried on the wire as an I32 through casts in Read and Write.
    /// </summary>
    private CarAssembly _assembly;
    private int _leftDuration;
    private int _instantDeliverCost;
    /// <summary>
    /// The only double field; its wire type must be Double for Read to accept it.
    /// </summary>
    private double _upgradeChange;
    private bool _speedup;
    private bool _videoSpeedup;
    private int _videoSpeedSeconds;

    /// <summary>
    /// Setters raise these flags and nothing here lowers them; a caller can clear one directly on
    /// this public field to leave that value out of Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool assembly;
      public bool leftDuration;
      public bool instantDeliverCost;
      public bool upgradeChange;
      public bool speedup;
      public bool videoSpeedup;
      public bool videoSpeedSeconds;
    }

    public AssemblyDeliverInfo() {
    }

    public CarAssembly Assembly
    {
      get
      {
        return _assembly;
      }
      set
      {
        __isset.assembly = true;
        this._assembly = value;
      }
    }

    public int LeftDuration
    {
      get
      {
        return _leftDuration;
      }
      set
      {
        __isset.leftDuration = true;
        this._leftDuration = value;
      }
    }

    public int InstantDeliverCost
    {
      get
      {
        return _instantDeliverCost;
      }
      set
      {
        __isset.instantDeliverCost = true;
        this._instantDeliverCost = value;
      }
    }

    public double UpgradeChange
    {
      get
      {
        return _upgradeChange;
      }
      set
      {
        __isset.upgradeChange = true;
        this._upgradeChange = value;
      }
    }

    public bool Speedup
    {
      get
      {
        return _speedup;
      }
      set
      {
        __isset.speedup = true;
        this._speedup = value;
      }
    }

    public bool VideoSpeedup
    {
      get
      {
        return _videoSpeedup;
      }
      set
      {
        __isset.videoSpeedup = true;
        this._videoSpeedup = value;
      }
    }

    public int VideoSpeedSeconds
    {
      get
      {
        return _videoSpeedSeconds;
      }
      set
      {
        __isset.videoSpeedSeconds = true;
        this._videoSpeedSeconds = value;
      }
    }

    /// <summary>
    /// Reads into the current object without clearing it, so values missing from the stream stay as
    /// they were. It stops at the Stop field that Write places last.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The I32 is cast to CarAssembly with no range check here before it is stored, and
              // Write casts it back to int.
              Assembly = (CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LeftDuration = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              InstantDeliverCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Type checks are made per field: if ID 4 arrives as I32 instead of Double, it is
            // skipped and UpgradeChange keeps its prior value and flag.
            if (field.Type == Thrift.Protocol.TType.Double) {
              UpgradeChange = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Reading false still flags Speedup, so Write sends the false back rather than
            // omitting it.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Speedup = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              VideoSpeedup = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VideoSpeedSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, nested values included, so later fields are still read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Example: with only LeftDuration = 30 and VideoSpeedup = true set, the output is field 2 (I32
    /// 30), then field 6 (Bool true), then the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssemblyDeliverInfo");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for each field; every branch sets Name, Type and ID before
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Cast back to int to match the I32 that Read expects for ID 1.
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      if (__isset.leftDuration) {
        field.Name = "leftDuration";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeftDuration);
        oprot.WriteFieldEnd();
      }
      if (__isset.instantDeliverCost) {
        field.Name = "instantDeliverCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InstantDeliverCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeChange) {
        field.Name = "upgradeChange";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(UpgradeChange);
        oprot.WriteFieldEnd();
      }
      if (__isset.speedup) {
        field.Name = "speedup";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Speedup);
        oprot.WriteFieldEnd();
      }
      if (__isset.videoSpeedup) {
        field.Name = "videoSpeedup";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VideoSpeedup);
        oprot.WriteFieldEnd();
      }
      if (__isset.videoSpeedSeconds) {
        field.Name = "videoSpeedSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VideoSpeedSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appends every value regardless of __isset, so unset numbers show as 0 and unset bools as
    /// False; Assembly is appended through its own ToString.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("AssemblyDeliverInfo(");
      __sb.Append("Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",LeftDuration: ");
      __sb.Append(LeftDuration);
      __sb.Append(",InstantDeliverCost: ");
      __sb.Append(InstantDeliverCost);
      __sb.Append(",UpgradeChange: ");
      __sb.Append(UpgradeChange);
      __sb.Append(",Speedup: ");
      __sb.Append(Speedup);
      __sb.Append(",VideoSpeedup: ");
      __sb.Append(VideoSpeedup);
      __sb.Append(",VideoSpeedSeconds: ");
      __sb.Append(VideoSpeedSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
