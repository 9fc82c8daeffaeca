/*
 * Carries a guild creation request with a name string and a short logo id, serialized through a
 * Thrift protocol. The property setters record presence in __isset, Read decodes through those
 * setters, and Write emits a field only when it is flagged, plus non-null for the name. A decoded
 * object written back therefore reproduces the same set of fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestCreateGuild : Thrift.Protocol.TBase
  {
    private string _guildName;
    private short _logoId;

    /// <summary>
    /// Presence flags raised by the setters. Setting GuildName to null still raises guildName, but
    /// Write skips a null name.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildName;
      public bool logoId;
    }

    public RequestCreateGuild() {
    }

    public string GuildName
    {
      get
      {
        return _guildName;
      }
      set
      {
        __isset.guildName = true;
        this._guildName = value;
      }
    }

    public short LogoId
    {
      get
      {
        return _logoId;
      }
      set
      {
        __isset.logoId = true;
        this._logoId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order. An unknown ID or a wrong wire type is skipped, so that
      // property keeps its default.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I16) {
              LogoId = iprot.ReadI16();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCreateGuild");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      // For example, LogoId set to 5 is written as an I16 field with ID 2 and value 5. An unset
      // LogoId is omitted, and the reader keeps 0 with the flag down.
      if (__isset.logoId) {
        field.Name = "logoId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(LogoId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestCreateGuild(");
      __sb.Append("GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",LogoId: ");
      __sb.Append(LogoId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
