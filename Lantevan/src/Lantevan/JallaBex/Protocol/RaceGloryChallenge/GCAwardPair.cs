/*
 * Wraps one GCAwardBean as field 1 so the award amounts travel as a nested struct over a Thrift
 * protocol. Setting ChallengeBean raises its __isset flag. Write emits the field only when it is
 * flagged and non-null, handing the protocol to the bean's own Write. Read creates a fresh bean
 * and lets its Read consume the nested fields up to their stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class GCAwardPair : Thrift.Protocol.TBase
  {
    private GCAwardBean _challengeBean;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool challengeBean;
    }

    public GCAwardPair() {
    }

    public GCAwardBean ChallengeBean
    {
      get
      {
        return _challengeBean;
      }
      set
      {
        __isset.challengeBean = true;
        this._challengeBean = value;
      }
    }

    /// <summary>
    /// A field 1 with a non-struct type is skipped, leaving ChallengeBean null on a new instance.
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
              ChallengeBean = new GCAwardBean();
              ChallengeBean.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GCAwardPair");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ChallengeBean != null && __isset.challengeBean) {
        field.Name = "challengeBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ChallengeBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GCAwardPair(");
      __sb.Append("ChallengeBean: ");
      // Nested output appears inline. A bean with only WinCash 5 prints as
      // GCAwardPair(ChallengeBean: GCAwardBean(WinCash: 5,WinGotPoint: 0,LoseCash: 0,LoseGotPoint:
      // 0)).
      __sb.Append(ChallengeBean== null ? "<null>" : ChallengeBean.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
