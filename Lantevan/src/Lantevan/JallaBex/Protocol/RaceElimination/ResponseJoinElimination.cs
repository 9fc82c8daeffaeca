/*
 * Carries the reply to an elimination join through a Thrift protocol. Field 1 is a
 * store-racing-info struct from the Race protocol namespace, and field 2 is an elimination race
 * detail. Setters raise __isset flags, and Write checks each flag together with a null test before
 * emitting the field. Both nested structs serialize themselves through their own Read and Write
 * calls within this struct's field framing.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class ResponseJoinElimination : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Its type lives in the Race namespace rather than RaceElimination, which is why the name is
    /// fully qualified.
    /// </summary>
    private Lantevan.Jallabex.Protocol.Race.StoreRacingInfo _storeInfo;
    private EliminationRacingDetail _racingDetail;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool storeInfo;
      public bool racingDetail;
    }

    public ResponseJoinElimination() {
    }

    public Lantevan.Jallabex.Protocol.Race.StoreRacingInfo StoreInfo
    {
      get
      {
        return _storeInfo;
      }
      set
      {
        __isset.storeInfo = true;
        this._storeInfo = value;
      }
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
    /// Either nested struct may be missing. A reply holding only field 2 leaves StoreInfo null with
    /// its flag false, and ToString prints "&lt;null&gt;" for it.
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
              // Each arrival allocates a new instance, so a duplicate field 1 replaces the first
              // rather than merging into it.
              StoreInfo = new Lantevan.Jallabex.Protocol.Race.StoreRacingInfo();
              StoreInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseJoinElimination");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Fields go out in ID order, 1 then 2, although Read accepts them in any order.
      if (StoreInfo != null && __isset.storeInfo) {
        field.Name = "storeInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        StoreInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RacingDetail != null && __isset.racingDetail) {
        field.Name = "racingDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RacingDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseJoinElimination(");
      __sb.Append("StoreInfo: ");
      __sb.Append(StoreInfo== null ? "<null>" : StoreInfo.ToString());
      __sb.Append(",RacingDetail: ");
      __sb.Append(RacingDetail== null ? "<null>" : RacingDetail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
