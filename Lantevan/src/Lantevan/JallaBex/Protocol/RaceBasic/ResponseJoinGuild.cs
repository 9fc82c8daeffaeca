/*
 * Carries a bool in field 1 and a nested ResponseGuildInfo in field 2, read and written with
 * Thrift. Joined is a value type, so its __isset flag alone decides whether Write emits it. A
 * false that was never set is omitted, while one set explicitly, including by Read, is written.
 * The nested struct is written only when it is flagged and non-null, and its own Read and Write
 * handle its inner record and lists.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseJoinGuild : Thrift.Protocol.TBase
  {
    private bool _joined;
    private ResponseGuildInfo _guildInfo;

    /// <summary>
    /// Presence flags for Joined and GuildInfo. Both are false on a new instance and are set only
    /// by the setters.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool joined;
      public bool guildInfo;
    }

    public ResponseJoinGuild() {
    }

    public bool Joined
    {
      get
      {
        return _joined;
      }
      set
      {
        __isset.joined = true;
        this._joined = value;
      }
    }

    public ResponseGuildInfo GuildInfo
    {
      get
      {
        return _guildInfo;
      }
      set
      {
        __isset.guildInfo = true;
        this._guildInfo = value;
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
            // The type check keeps a field 1 of another type from being read as a bool. On a
            // mismatch the field is skipped, and Joined and its flag keep their prior values.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Joined = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new ResponseGuildInfo is created for each occurrence, so a repeated field 2
              // replaces, rather than merges with, the earlier one.
              GuildInfo = new ResponseGuildInfo();
              GuildInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseJoinGuild");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // There is no null check because a bool always has a value, so presence depends only on the
      // flag.
      if (__isset.joined) {
        field.Name = "joined";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Joined);
        oprot.WriteFieldEnd();
      }
      if (GuildInfo != null && __isset.guildInfo) {
        field.Name = "guildInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        GuildInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseJoinGuild(");
      __sb.Append("Joined: ");
      // An unset Joined prints False, the same as an explicit false. Only __isset.joined tells the
      // two apart.
      __sb.Append(Joined);
      __sb.Append(",GuildInfo: ");
      __sb.Append(GuildInfo== null ? "<null>" : GuildInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
