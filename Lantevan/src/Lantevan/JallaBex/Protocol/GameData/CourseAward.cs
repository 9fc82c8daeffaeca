/*
 * Wraps one optional nested struct, a LeagueAward, as Thrift field 1. Reading and writing delegate
 * to LeagueAward's own Read and Write between this struct's field framing. ToString calls the
 * nested ToString when the field is non-null.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class CourseAward : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool award;
    }

    public CourseAward() {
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
              // A new instance is created before reading, so each occurrence of field 1 replaces
              // the previous Award rather than merging into it.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              // A field 1 that is not a struct is skipped, leaving Award and its presence flag
              // unchanged.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CourseAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning null marks the field present, but the null check keeps it off the wire, since
      // there would be no nested Write to call.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CourseAward(");
      __sb.Append("Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
