/*
 * Holds a tool kind and a remaining time in seconds as Thrift fields 1 and 2. Each property setter
 * also raises a matching flag in __isset, and Write emits a field only when its flag is up, so a
 * value never assigned is left off the wire. Read fills the properties through those same setters,
 * so a read followed by a write keeps the same set of present fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class UserTool : Thrift.Protocol.TBase
  {
    private Vs3ToolType _toolType;
    private int _remainSeconds;

    /// <summary>
    /// Presence flags, one per field. A fresh object has both flags false, so Write sends an empty
    /// struct until a property is assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool toolType;
      public bool remainSeconds;
    }

    public UserTool() {
    }

    public Vs3ToolType ToolType
    {
      get
      {
        return _toolType;
      }
      set
      {
        __isset.toolType = true;
        this._toolType = value;
      }
    }

    public int RemainSeconds
    {
      get
      {
        return _remainSeconds;
      }
      set
      {
        __isset.remainSeconds = true;
        this._remainSeconds = value;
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw 32-bit value is cast without a range check, so a number outside
              // Vs3ToolType's members, say 9, is stored as it is and written back unchanged.
              ToolType = (Vs3ToolType)iprot.ReadI32();
            } else { 
              // A field with ID 1 but a wire type other than I32 is skipped, which leaves ToolType
              // and its flag as they were.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainSeconds = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserTool");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.toolType) {
        field.Name = "toolType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ToolType);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values even when they are unset, so an absent field shows its default: ECU for
    /// the tool kind and 0 for the seconds.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserTool(");
      __sb.Append("ToolType: ");
      __sb.Append(ToolType);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
