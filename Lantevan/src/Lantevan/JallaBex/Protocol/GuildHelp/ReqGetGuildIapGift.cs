/*
 * Carries a boolean delete mark, a guild id and a start time as Thrift fields 1 (Bool), 2 (I32)
 * and 3 (I32). Each setter marks its field in __isset, Write sends only the marked fields in id
 * order, and Read fills them through the setters while reading past any field whose id or type it
 * does not expect. Because every member is a value type, a marked field is sent even when it holds
 * false or 0, and an unmarked one is left out.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class ReqGetGuildIapGift : Thrift.Protocol.TBase
  {
    private bool _delete;
    private int _guildId;
    private int _startTime;

    /// <summary>
    /// One mark per member, raised by its setter; Read never lowers them, so values from an earlier
    /// Read survive when the new input omits them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool delete;
      public bool guildId;
      public bool startTime;
    }

    public ReqGetGuildIapGift() {
    }

    public bool Delete
    {
      get
      {
        return _delete;
      }
      set
      {
        __isset.delete = true;
        this._delete = value;
      }
    }

    public int GuildId
    {
      get
      {
        return _guildId;
      }
      set
      {
        __isset.guildId = true;
        this._guildId = value;
      }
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
              // A Bool on the wire sets Delete and marks it, so a decoded false is treated as
              // present.
              Delete = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GuildId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The start time is a plain I32 with no conversion; its unit is fixed by whoever
            // writes it.
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartTime = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGetGuildIapGift");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Delete is sent only when marked: a new instance with Delete untouched writes no field 1,
      // while Delete = false writes a Bool false.
      if (__isset.delete) {
        field.Name = "delete";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Delete);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildId) {
        field.Name = "guildId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildId);
        oprot.WriteFieldEnd();
      }
      // StartTime is sent whenever marked, so an explicit 0 goes out as 0.
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartTime);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when no field is marked, so the reader's loop always
      // terminates.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGetGuildIapGift(");
      __sb.Append("Delete: ");
      // A bool prints as True or False; unmarked members show their defaults, so this text cannot
      // tell unset from false or 0.
      __sb.Append(Delete);
      __sb.Append(",GuildId: ");
      __sb.Append(GuildId);
      __sb.Append(",StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
