/*
 * Encodes a single guild id as I32 field 1 of a Thrift struct. The GuildId setter marks the field
 * present, Write emits it only when marked, and Read assigns it through the setter while reading
 * past and dropping any other field or any field 1 of the wrong type.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class ReqGuildHelpList : Thrift.Protocol.TBase
  {
    private int _guildId;

    /// <summary>
    /// Raised by the setter and never lowered here, so a Read without field 1 keeps an earlier id.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildId;
    }

    public ReqGuildHelpList() {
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
              // The setter marks the id present, so a decoded 0 is kept as set.
              GuildId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGuildHelpList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An id never assigned is left out entirely; assigning 0 sends 0.
      if (__isset.guildId) {
        field.Name = "guildId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGuildHelpList(");
      __sb.Append("GuildId: ");
      // GuildId shows 0 both when unset and when set to 0; check __isset.guildId to tell them
      // apart.
      __sb.Append(GuildId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
