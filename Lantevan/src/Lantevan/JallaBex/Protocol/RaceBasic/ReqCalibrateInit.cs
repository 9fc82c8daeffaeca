/*
 * Carries a CarAssembly enum and two ints and copies them to and from a Thrift protocol stream
 * under field IDs 1 to 3. The setters mark each field in __isset, and Write sends only marked
 * fields. Read assigns through the setters, so decoded fields come back marked. Fields with an
 * unknown ID, or with a wire type other than I32, are skipped on read.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqCalibrateInit : Thrift.Protocol.TBase
  {
    private CarAssembly _assembly;
    private int _tier;
    private int _optimizeCount;

    /// <summary>
    /// Presence flags that decide what Write sends. Only the setters change them, setting them to
    /// true and never clearing them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool assembly;
      public bool tier;
      public bool optimizeCount;
    }

    public ReqCalibrateInit() {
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

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public int OptimizeCount
    {
      get
      {
        return _optimizeCount;
      }
      set
      {
        __isset.optimizeCount = true;
        this._optimizeCount = value;
      }
    }

    /// <summary>
    /// Reads fields until Stop. The object is not reset first, so reading into a used instance
    /// keeps earlier values for any fields the input lacks.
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
              // There is no range check on the cast, so any int becomes a CarAssembly value.
              Assembly = (CarAssembly)iprot.ReadI32();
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
              OptimizeCount = iprot.ReadI32();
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

    /// <summary>
    /// A new instance with nothing assigned writes just the stop marker. Assigning OptimizeCount =
    /// 0 still writes field 3, because the flag decides and not the value.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCalibrateInit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Assembly);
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
      if (__isset.optimizeCount) {
        field.Name = "optimizeCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OptimizeCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows every property even if unset, so a printed 0 does not tell whether the field was ever
    /// sent.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCalibrateInit(");
      __sb.Append("Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",OptimizeCount: ");
      __sb.Append(OptimizeCount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
