/*
 * Holds four values for Thrift transfer: a start time, a PayLv, a validity flag and a count of
 * remaining seconds. Setters record presence in __isset. Write emits only the flagged fields as
 * IDs 1 to 4, followed by a stop marker. Read decodes matching IDs back through the setters. Every
 * field is a value type, so none is ever dropped for being null.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class StoreGuildIapGiftBean : Thrift.Protocol.TBase
  {
    private int _startTime;
    private int _payLv;
    private bool _valid;
    private int _remainSeconds;

    /// <summary>
    /// Presence flags for the four fields. A flag becomes true on any assignment, including false
    /// for Valid or 0 for a number, and neither Read nor Write clears it.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool startTime;
      public bool payLv;
      public bool valid;
      public bool remainSeconds;
    }

    public StoreGuildIapGiftBean() {
    }

    public int StartTime
    {
      get
      {
        return _startTime;
      }
      set
      {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    public int PayLv
    {
      get
      {
        return _payLv;
      }
      set
      {
        __isset.payLv = true;
        this._payLv = value;
      }
    }

    public bool Valid
    {
      get
      {
        return _valid;
      }
      set
      {
        __isset.valid = true;
        this._valid = value;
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
      // Existing values are not reset, so any field missing from the stream keeps its earlier
      // value and flag.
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
              StartTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PayLv = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Valid is accepted only as a Thrift Bool. An I32 or any other type under ID 3 is
            // skipped, and Valid stays unchanged.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Valid = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreGuildIapGiftBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.payLv) {
        field.Name = "payLv";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PayLv);
        oprot.WriteFieldEnd();
      }
      // The check is on the flag alone, so Valid = false is still written once assigned, while a
      // never-assigned Valid is omitted entirely.
      if (__isset.valid) {
        field.Name = "valid";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Valid);
        oprot.WriteFieldEnd();
      }
      // Example: with StartTime, PayLv and RemainSeconds set but Valid untouched, the output holds
      // fields 1, 2 and 4, then the stop marker.
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows all four values regardless of flags, so an unassigned Valid reads False and unassigned
    /// numbers read 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreGuildIapGiftBean(");
      __sb.Append("StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",PayLv: ");
      __sb.Append(PayLv);
      __sb.Append(",Valid: ");
      __sb.Append(Valid);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
