/*
 * Describes a tool by three 32-bit integers, an id, a gold price and an action time, sent as
 * Thrift fields 1 to 3. Each setter raises its own __isset flag, and Write emits only flagged
 * fields, in ID order, so a partly filled object produces a struct holding just those fields. Read
 * accepts the fields in any order and skips any field whose wire type is not I32.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class Vs3ToolInfo : Thrift.Protocol.TBase
  {
    private int _toolId;
    private int _goldPrice;
    private int _actionTime;

    /// <summary>
    /// The flags are independent; setting GoldPrice alone, for instance, yields a struct that holds
    /// only field 2.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool toolId;
      public bool goldPrice;
      public bool actionTime;
    }

    public Vs3ToolInfo() {
    }

    public int ToolId
    {
      get
      {
        return _toolId;
      }
      set
      {
        __isset.toolId = true;
        this._toolId = value;
      }
    }

    public int GoldPrice
    {
      get
      {
        return _goldPrice;
      }
      set
      {
        __isset.goldPrice = true;
        this._goldPrice = value;
      }
    }

    public int ActionTime
    {
      get
      {
        return _actionTime;
      }
      set
      {
        __isset.actionTime = true;
        this._actionTime = value;
      }
    }

    /// <summary>
    /// Loops until the stop marker and dispatches on field ID. An unknown ID, such as 4, is skipped
    /// by its type so that decoding continues.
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
              ToolId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GoldPrice = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Assigning through the setter marks the field present, so a later Write emits it
              // again even if its value is 0.
              ActionTime = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Vs3ToolInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Each block reuses the same TField object, overwriting its name, type and ID before each
      // WriteFieldBegin.
      if (__isset.toolId) {
        field.Name = "toolId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ToolId);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldPrice) {
        field.Name = "goldPrice";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldPrice);
        oprot.WriteFieldEnd();
      }
      if (__isset.actionTime) {
        field.Name = "actionTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ActionTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset fields print as 0, which looks the same as an explicitly set zero; only __isset tells
    /// the two apart.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Vs3ToolInfo(");
      __sb.Append("ToolId: ");
      __sb.Append(ToolId);
      __sb.Append(",GoldPrice: ");
      __sb.Append(GoldPrice);
      __sb.Append(",ActionTime: ");
      __sb.Append(ActionTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
