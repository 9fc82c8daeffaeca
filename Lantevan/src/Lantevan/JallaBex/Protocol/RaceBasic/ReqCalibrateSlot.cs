/*
 * Carries two ints, fields 1 and 2, and copies them to and from a Thrift protocol stream. The
 * setters flag each field in __isset, and Write sends only flagged ones. Read assigns through the
 * setters, so decoded fields come back flagged. Anything other than I32 under a known ID is
 * skipped.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqCalibrateSlot : Thrift.Protocol.TBase
  {
    private int _cost;
    private int _tier;

    /// <summary>
    /// Flags start false and are raised only by the setters. Write consults them, but ToString does
    /// not.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool cost;
      public bool tier;
    }

    public ReqCalibrateSlot() {
    }

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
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

    /// <summary>
    /// Loops until the Stop marker. A field with an unexpected wire type or an unknown ID is
    /// skipped, and the property stays as it was.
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
              Cost = iprot.ReadI32();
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
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// With Cost = 0 assigned and Tier never set, the output is field 1 holding 0 followed by the
    /// stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCalibrateSlot");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values whether flagged or not.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCalibrateSlot(");
      __sb.Append("Cost: ");
      __sb.Append(Cost);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
