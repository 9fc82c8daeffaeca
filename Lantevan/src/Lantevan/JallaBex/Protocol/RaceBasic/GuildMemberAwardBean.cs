/*
 * Pairs a LeagueAward struct (field 1) with an integer rank (field 2); GuildInfo4Sort holds these
 * as the values of its member award map. Setters flag presence, and Write sends only flagged
 * fields, with the award also required to be non-null. Read decodes fields by ID and skips unknown
 * or mistyped ones.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class GuildMemberAwardBean : Thrift.Protocol.TBase
  {

    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;

    private int _rank;

    /// <summary>
    /// Both flags start false, so a new bean writes an empty struct containing only the Stop marker
    /// until a property is set.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset
    {
      public bool award;
      public bool rank;
    }

    public GuildMemberAwardBean() {
    }

    public Lantevan.JallaBex.Protocol.Common.LeagueAward Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The award is created and attached before its own Read fills it, and it replaces
              // any award held before.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GuildMemberAwardBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Rank is written whenever flagged, including a rank of 0.
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The award is null-checked because its ToString is called. Rank prints even when unset, as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GuildMemberAwardBean(");
      __sb.Append("Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
