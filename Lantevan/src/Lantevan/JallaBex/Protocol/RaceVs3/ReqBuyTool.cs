/*
 * Carries two int values, a tool info ID and a gold cost, as Thrift fields 1 and 2. The setters
 * flag each field in __isset. Write sends only the flagged fields in ID order, followed by the
 * Stop marker. Read fills the properties through those same setters.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqBuyTool : Thrift.Protocol.TBase
  {
    private int _toolInfoId;
    private int _costGold;

    /// <summary>
    /// Only the setters raise these flags, and a new request starts with both of them false.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool toolInfoId;
      public bool costGold;
    }

    public ReqBuyTool() {
    }

    public int ToolInfoId
    {
      get
      {
        return _toolInfoId;
      }
      set
      {
        __isset.toolInfoId = true;
        this._toolInfoId = value;
      }
    }

    public int CostGold
    {
      get
      {
        return _costGold;
      }
      set
      {
        __isset.costGold = true;
        this._costGold = value;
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
        // Values are matched by field ID. A field 1 or 2 that arrives with the wrong type is
        // skipped, and that property and its flag stay as they were.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ToolInfoId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CostGold = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqBuyTool");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // If CostGold is never assigned, the field is left out entirely, so a cost of 0 is sent only
      // after an explicit assignment.
      if (__isset.toolInfoId) {
        field.Name = "toolInfoId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ToolInfoId);
        oprot.WriteFieldEnd();
      }
      if (__isset.costGold) {
        field.Name = "costGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CostGold);
        oprot.WriteFieldEnd();
      }
      // Stop is written even when no field is set, which gives the reader an empty struct it can
      // still close.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset values print as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqBuyTool(");
      __sb.Append("ToolInfoId: ");
      __sb.Append(ToolInfoId);
      __sb.Append(",CostGold: ");
      __sb.Append(CostGold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
