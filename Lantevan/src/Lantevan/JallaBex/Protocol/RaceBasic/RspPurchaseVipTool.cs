/*
 * Carries three integers returned after a purchase (remaining gold, remaining club score and a
 * remaining VIP time) as Thrift fields 1, 2 and 3. Each setter marks its flag in __isset. Write
 * sends only flagged fields, and Read assigns through the setters, so received fields come back
 * flagged. The three fields are independent, so a message may carry any subset of them.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspPurchaseVipTool : Thrift.Protocol.TBase
  {
    private int _currRemainingGold;
    private int _currRemainingClubScore;
    private int _vipRemainingTime;

    /// <summary>
    /// Flags default to false, which makes an unassigned field absent from the Write output rather
    /// than written as 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currRemainingGold;
      public bool currRemainingClubScore;
      public bool vipRemainingTime;
    }

    public RspPurchaseVipTool() {
    }

    public int CurrRemainingGold
    {
      get
      {
        return _currRemainingGold;
      }
      set
      {
        __isset.currRemainingGold = true;
        this._currRemainingGold = value;
      }
    }

    public int CurrRemainingClubScore
    {
      get
      {
        return _currRemainingClubScore;
      }
      set
      {
        __isset.currRemainingClubScore = true;
        this._currRemainingClubScore = value;
      }
    }

    public int VipRemainingTime
    {
      get
      {
        return _vipRemainingTime;
      }
      set
      {
        __isset.vipRemainingTime = true;
        this._vipRemainingTime = value;
      }
    }

    /// <summary>
    /// Each of the three IDs is accepted only with wire type I32; a mismatched type or an unknown
    /// ID is skipped. Fields not present keep their previous values. For example, with input
    /// containing only field 2 with value 40, CurrRemainingClubScore becomes 40 and the other two
    /// stay untouched.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrRemainingGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrRemainingClubScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipRemainingTime = iprot.ReadI32();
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

    /// <summary>
    /// Fields go out in ID order 1, 2, 3, followed by a Stop marker. For example, if only
    /// VipRemainingTime was set to 300, the output is one I32 field with ID 3 and value 300, then
    /// Stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspPurchaseVipTool");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currRemainingGold) {
        field.Name = "currRemainingGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrRemainingGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currRemainingClubScore) {
        field.Name = "currRemainingClubScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrRemainingClubScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipRemainingTime) {
        field.Name = "vipRemainingTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipRemainingTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all three values whether or not they are flagged as set, so an unset field shows as
    /// 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspPurchaseVipTool(");
      __sb.Append("CurrRemainingGold: ");
      __sb.Append(CurrRemainingGold);
      __sb.Append(",CurrRemainingClubScore: ");
      __sb.Append(CurrRemainingClubScore);
      __sb.Append(",VipRemainingTime: ");
      __sb.Append(VipRemainingTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
