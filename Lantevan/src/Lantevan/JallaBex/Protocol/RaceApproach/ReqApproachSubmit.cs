/*
 * Holds three integers, tier, index and deltaTime, as Thrift fields 1 to 3. Each property setter
 * records presence in __isset. Read fills the properties from a protocol stream, and Write sends
 * back only the flagged ones, so the flags are what connect a value set by the caller to what goes
 * over the wire.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ReqApproachSubmit : Thrift.Protocol.TBase
  {
    private int _tier;
    private int _index;
    private int _deltaTime;

    /// <summary>
    /// An int field that was never assigned reads as 0, just like one explicitly set to 0; only
    /// these flags tell the two apart.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tier;
      public bool index;
      public bool deltaTime;
    }

    public ReqApproachSubmit() {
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

    public int Index
    {
      get
      {
        return _index;
      }
      set
      {
        __isset.index = true;
        this._index = value;
      }
    }

    public int DeltaTime
    {
      get
      {
        return _deltaTime;
      }
      set
      {
        __isset.deltaTime = true;
        this._deltaTime = value;
      }
    }

    /// <summary>
    /// Fields may arrive in any order since each is matched by ID; a repeated ID simply overwrites
    /// the earlier value.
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
            // Only an I32 is accepted for tier; any other wire type is skipped and the previous
            // value and flag are kept.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Index = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DeltaTime = iprot.ReadI32();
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
    /// Example: with only Tier = 3 and DeltaTime = 250 assigned, the output is field 1 holding 3,
    /// field 3 holding 250, then Stop. Index is absent, so on the reading side Index stays 0 with
    /// its flag false.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqApproachSubmit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.index) {
        field.Name = "index";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Index);
        oprot.WriteFieldEnd();
      }
      if (__isset.deltaTime) {
        field.Name = "deltaTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DeltaTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// All three values are printed whether flagged or not, so unset ones show as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqApproachSubmit(");
      __sb.Append("Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Index: ");
      __sb.Append(Index);
      __sb.Append(",DeltaTime: ");
      __sb.Append(DeltaTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
