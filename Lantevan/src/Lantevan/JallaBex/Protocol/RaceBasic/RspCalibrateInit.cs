/*
 * Carries two optional 32-bit integers, CashCost and GoldCost, as Thrift fields 1 and 2. Setters
 * flag presence in __isset, and Read fills the fields by ID and skips anything else. Write emits
 * only the flagged fields, followed by the Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCalibrateInit : Thrift.Protocol.TBase
  {
    private int _cashCost;
    private int _goldCost;

    /// <summary>
    /// Two independent flags: with only GoldCost assigned, Write emits field 2 and no field 1.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool cashCost;
      public bool goldCost;
    }

    public RspCalibrateInit() {
    }

    public int CashCost
    {
      get
      {
        return _cashCost;
      }
      set
      {
        __isset.cashCost = true;
        this._cashCost = value;
      }
    }

    public int GoldCost
    {
      get
      {
        return _goldCost;
      }
      set
      {
        __isset.goldCost = true;
        this._goldCost = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop ends the loop, and the struct's own end is read after it by ReadStructEnd.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CashCost = iprot.ReadI32();
            } else { 
              // A CashCost field of a non-I32 type is skipped, so the property keeps its prior
              // value and flag.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GoldCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field, keeping the protocol's field
        // framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCalibrateInit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The flag alone decides presence, since an int has no null case. An assigned CashCost of 0
      // is still sent.
      if (__isset.cashCost) {
        field.Name = "cashCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CashCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldCost) {
        field.Name = "goldCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldCost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCalibrateInit(");
      __sb.Append("CashCost: ");
      // Values print even when unset, as their default 0.
      __sb.Append(CashCost);
      __sb.Append(",GoldCost: ");
      __sb.Append(GoldCost);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
