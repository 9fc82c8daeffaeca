/*
 * Carries a guild id, a car identifier string, a CarAssembly value and a level as Thrift fields 1
 * to 4, with the string sent as type String and the others as I32. Setters raise marks in __isset;
 * Read assigns fields through the setters and reads past unknown ids or types, and Write sends the
 * int and enum fields whenever marked but sends CarUuid only when it is also non-null. ToString
 * reports every property whether or not it is marked.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class ReqWantGuildHelp : Thrift.Protocol.TBase
  {
    private int _guildId;
    private string _carUuid;
    private Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _assembly;
    private int _level;

    /// <summary>
    /// One mark per member, raised by its setter, including when CarUuid is set to null; Read never
    /// lowers them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildId;
      public bool carUuid;
      public bool assembly;
      public bool level;
    }

    public ReqWantGuildHelp() {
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

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly Assembly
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

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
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
              GuildId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              // The setter marks CarUuid present for any decoded string.
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The I32 is cast to CarAssembly with no range check, so a number with no named
              // member is kept as that raw value.
              Assembly = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Level is taken as a plain I32; like the other value fields, a decoded 0 counts as
            // set.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Level = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqWantGuildHelp");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block below resets name, type and id before writing, so a new
      // block must set all three.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.guildId) {
        field.Name = "guildId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildId);
        oprot.WriteFieldEnd();
      }
      // CarUuid = null still marks the field, so the null test is what leaves it out instead of
      // writing a null string.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The enum is sent as its underlying int, the same form Read casts back from.
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      // Written even when no field is marked, so the receiver's read loop always reaches its end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqWantGuildHelp(");
      __sb.Append("GuildId: ");
      __sb.Append(GuildId);
      __sb.Append(",CarUuid: ");
      // A null CarUuid appends nothing after the label, while unmarked value fields print their
      // defaults.
      __sb.Append(CarUuid);
      __sb.Append(",Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
