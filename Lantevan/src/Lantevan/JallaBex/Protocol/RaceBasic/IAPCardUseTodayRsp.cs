/*
 * Carries the result of a use-today call: three integer balances and the current OwnCardBean, read
 * from and written to a Thrift protocol. Setters mark __isset flags, and Read assigns through
 * those setters as IDs 1 to 4 arrive with matching types. Write emits the flagged fields in ID
 * order, and the nested card also has to be non-null. The card reads and writes itself on the same
 * protocol stream.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class IAPCardUseTodayRsp : Thrift.Protocol.TBase
  {
    private int _curCash;
    private int _curCoins;
    private int _curIllegalCoin;
    private OwnCardBean _curOwnCard;

    /// <summary>
    /// Flags only say that a setter ran. A balance of 0 that was assigned counts as set and is
    /// written, while an unassigned one is left out.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool curCash;
      public bool curCoins;
      public bool curIllegalCoin;
      public bool curOwnCard;
    }

    public IAPCardUseTodayRsp() {
    }

    public int CurCash
    {
      get
      {
        return _curCash;
      }
      set
      {
        __isset.curCash = true;
        this._curCash = value;
      }
    }

    public int CurCoins
    {
      get
      {
        return _curCoins;
      }
      set
      {
        __isset.curCoins = true;
        this._curCoins = value;
      }
    }

    public int CurIllegalCoin
    {
      get
      {
        return _curIllegalCoin;
      }
      set
      {
        __isset.curIllegalCoin = true;
        this._curIllegalCoin = value;
      }
    }

    public OwnCardBean CurOwnCard
    {
      get
      {
        return _curOwnCard;
      }
      set
      {
        __isset.curOwnCard = true;
        this._curOwnCard = value;
      }
    }

    /// <summary>
    /// Loops until a Stop field arrives. A field with the wrong wire type or an unknown ID is
    /// skipped, and absent fields keep their previous values and flags.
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
              CurCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurCoins = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurIllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new OwnCardBean receives the nested struct, and its Read must stop exactly at
              // that struct's end for the outer loop to continue correctly.
              CurOwnCard = new OwnCardBean();
              CurOwnCard.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPCardUseTodayRsp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The int fields have no null check: the flag alone decides, so an assigned 0 is still sent.
      if (__isset.curCash) {
        field.Name = "curCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.curCoins) {
        field.Name = "curCoins";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurCoins);
        oprot.WriteFieldEnd();
      }
      if (__isset.curIllegalCoin) {
        field.Name = "curIllegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurIllegalCoin);
        oprot.WriteFieldEnd();
      }
      // A card that was assigned but is null is left out, so a reader keeps CurOwnCard null.
      if (CurOwnCard != null && __isset.curOwnCard) {
        field.Name = "curOwnCard";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        CurOwnCard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IAPCardUseTodayRsp(");
      __sb.Append("CurCash: ");
      __sb.Append(CurCash);
      __sb.Append(",CurCoins: ");
      __sb.Append(CurCoins);
      __sb.Append(",CurIllegalCoin: ");
      __sb.Append(CurIllegalCoin);
      __sb.Append(",CurOwnCard: ");
      // A null card prints as <null>, while unset balances print as 0.
      __sb.Append(CurOwnCard== null ? "<null>" : CurOwnCard.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
