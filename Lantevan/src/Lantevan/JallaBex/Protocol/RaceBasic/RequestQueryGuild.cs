/*
 * Request that carries one optional 32-bit guild id as Thrift field 1. The GuildID setter is what
 * marks the field present, and Write checks that mark before emitting it. Read decodes through the
 * setter, so presence carries across a send and receive.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestQueryGuild : Thrift.Protocol.TBase
  {
    private int _guildID;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildID;
    }

    public RequestQueryGuild() {
    }

    public int GuildID
    {
      get
      {
        return _guildID;
      }
      set
      {
        // Set on any assignment, so GuildID = 0 is still sent once assigned.
        __isset.guildID = true;
        this._guildID = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads until the Stop marker, skipping unknown IDs by wire type so fields the sender adds
      // do not derail decoding; flags are not reset beforehand.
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
              GuildID = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestQueryGuild");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.guildID) {
        field.Name = "guildID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestQueryGuild(");
      __sb.Append("GuildID: ");
      // Shows 0 for an id that was never set, the same as for an explicit 0.
      __sb.Append(GuildID);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
