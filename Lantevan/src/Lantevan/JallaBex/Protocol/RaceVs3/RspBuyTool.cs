/*
 * Carries two optional integer balances, CurrentCash and CurrentGold, as fields 1 and 2, and a
 * nested UserTool struct as field 3, over a Thrift protocol. Property setters raise per-field
 * presence flags. Write emits only the flagged fields, in ID order. Read decodes each known ID
 * when its wire type matches, assigning through the setters so the flags follow. It skips
 * everything else.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class RspBuyTool : Thrift.Protocol.TBase
  {
    private int _currentCash;
    private int _currentGold;
    private UserTool _userTool;

    /// <summary>
    /// Presence flags. A new instance has all three false, so Write would emit only the stop
    /// marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentCash;
      public bool currentGold;
      public bool userTool;
    }

    public RspBuyTool() {
    }

    public int CurrentCash
    {
      get
      {
        return _currentCash;
      }
      set
      {
        // Setting 0 still marks the field present, so a zero balance is sent rather than omitted.
        __isset.currentCash = true;
        this._currentCash = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public UserTool UserTool
    {
      get
      {
        return _userTool;
      }
      set
      {
        // Assigning null raises the flag too. Write's null check then keeps the field out.
        __isset.userTool = true;
        this._userTool = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Values and flags from before the call survive for any field the stream does not contain.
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
              CurrentCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              // A field 2 with a non-I32 type is discarded, and CurrentGold keeps its previous
              // value.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new UserTool is created for each field 3 read. A duplicate field 3 therefore
              // replaces the earlier one.
              UserTool = new UserTool();
              UserTool.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unrecognised IDs are consumed by type and dropped, so a sender with more fields does
            // not break decoding.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspBuyTool");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentCash) {
        field.Name = "currentCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      // UserTool needs both a raised flag and a non-null value, since UserTool.Write is called on
      // it.
      if (UserTool != null && __isset.userTool) {
        field.Name = "userTool";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        UserTool.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspBuyTool(");
      __sb.Append("CurrentCash: ");
      __sb.Append(CurrentCash);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",UserTool: ");
      // Integers print even when unset, as 0. UserTool prints as a null placeholder when absent.
      __sb.Append(UserTool== null ? "<null>" : UserTool.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
