/*
 * Carries a perfect-start flag and four byte counters, named for perfect, great, good and bad
 * shifts, as a Thrift struct. Setters flag each field in __isset. Write sends only flagged fields
 * under IDs 1–5, and Read restores them through the same setters. For example, an instance with
 * only PerfectShiftCount = 3 assigned writes field 2 alone. A reader of that data sees
 * IsPerfectStart false and the other counts 0, with only perfectShiftCount flagged.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  /// <summary>
  /// 生涯模式中的关键要素
  /// </summary>
  [System.Serializable]
  public class CareerPerformance : Thrift.Protocol.TBase
  {
    private bool _isPerfectStart;
    /// <summary>
    /// Each counter is a byte, 0–255; storing a larger int needs an explicit cast, which in the
    /// default unchecked context wraps, so 300 becomes 44.
    /// </summary>
    private byte _perfectShiftCount;
    private byte _greatShiftCount;
    private byte _goodShiftCount;
    private byte _badShiftCount;

    /// <summary>
    /// One flag per field, all false at first, so a new instance writes nothing but the Stop
    /// marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool isPerfectStart;
      public bool perfectShiftCount;
      public bool greatShiftCount;
      public bool goodShiftCount;
      public bool badShiftCount;
    }

    public CareerPerformance() {
    }

    /// <summary>
    /// 是否起步可以进入完美起步
    /// </summary>
    public bool IsPerfectStart
    {
      get
      {
        return _isPerfectStart;
      }
      set
      {
        // Assigning false still sets the flag, so an explicit false is sent rather than left out.
        __isset.isPerfectStart = true;
        this._isPerfectStart = value;
      }
    }

    /// <summary>
    /// 进入完美的换挡次数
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

    /// <summary>
    /// 进入优秀的换挡次数
    /// </summary>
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

    /// <summary>
    /// 进入良好的换挡次数
    /// </summary>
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

    /// <summary>
    /// 进入较差的换挡次数
    /// </summary>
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

    /// <summary>
    /// Reads until Stop and accepts each field only with its expected type, Bool for ID 1 and Byte
    /// for IDs 2–5. A mismatched field is skipped, leaving its default value and an unset flag.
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsPerfectStart = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              PerfectShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GreatShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GoodShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              BadShiftCount = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1–5 are skipped whole, so a sender with extra fields does not break this
          // reader.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// All five fields are value types, so the flags alone decide what is written and no null
    /// checks are needed.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CareerPerformance");
      oprot.WriteStructBegin(struc);
      // The same TField is refilled for each field before WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.isPerfectStart) {
        field.Name = "isPerfectStart";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsPerfectStart);
        oprot.WriteFieldEnd();
      }
      if (__isset.perfectShiftCount) {
        field.Name = "perfectShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(PerfectShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.greatShiftCount) {
        field.Name = "greatShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GreatShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.goodShiftCount) {
        field.Name = "goodShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GoodShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.badShiftCount) {
        field.Name = "badShiftCount";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(BadShiftCount);
        oprot.WriteFieldEnd();
      }
      // Terminates the field list; the reader's loop depends on it to stop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows all five values regardless of flags, so an unflagged counter and a received 0 print
    /// alike.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CareerPerformance(");
      __sb.Append("IsPerfectStart: ");
      __sb.Append(IsPerfectStart);
      __sb.Append(",PerfectShiftCount: ");
      __sb.Append(PerfectShiftCount);
      __sb.Append(",GreatShiftCount: ");
      __sb.Append(GreatShiftCount);
      __sb.Append(",GoodShiftCount: ");
      __sb.Append(GoodShiftCount);
      __sb.Append(",BadShiftCount: ");
      __sb.Append(BadShiftCount);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
