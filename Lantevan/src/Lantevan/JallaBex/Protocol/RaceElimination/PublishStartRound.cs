/*
 * Moves a round-start message through a Thrift protocol, carrying one nested race-detail struct as
 * field 1. Setting RacingDetail raises its __isset flag. Write emits the field only when that flag
 * is set and the value is non-null, and hands the body to the nested struct's Write. Read builds a
 * new nested instance and lets it consume its own fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class PublishStartRound : Thrift.Protocol.TBase
  {
    private EliminationRacingDetail _racingDetail;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingDetail;
    }

    public PublishStartRound() {
    }

    public EliminationRacingDetail RacingDetail
    {
      get
      {
        return _racingDetail;
      }
      set
      {
        __isset.racingDetail = true;
        this._racingDetail = value;
      }
    }

    /// <summary>
    /// Any field other than ID 1 with struct type is skipped, so unknown or mistyped data leaves
    /// RacingDetail and its flag as they were.
    /// </summary>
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
              RacingDetail = new EliminationRacingDetail();
              RacingDetail.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishStartRound");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingDetail != null && __isset.racingDetail) {
        field.Name = "racingDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        RacingDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishStartRound(");
      __sb.Append("RacingDetail: ");
      // Prints "<null>" when the detail is absent rather than calling ToString on a null
      // reference.
      __sb.Append(RacingDetail== null ? "<null>" : RacingDetail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
