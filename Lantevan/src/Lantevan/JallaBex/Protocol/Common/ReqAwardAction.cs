/*
 * Requests an award action along with a gold amount, sent as two Thrift i32 fields: the action
 * enum as ID 1 and gold as ID 2. Setters flag presence in __isset, Read assigns through them, and
 * Write sends only the flagged fields. A sender must therefore assign every property it wants
 * transmitted, even when the value is 0.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class ReqAwardAction : Thrift.Protocol.TBase
  {
    private AwardAction _action;
    private int _gold;

    /// <summary>
    /// These flags are set only by the property setters. Write relies on them, not on the values,
    /// to decide what to send.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool action;
      public bool gold;
    }

    public ReqAwardAction() {
    }

    public AwardAction Action
    {
      get
      {
        return _action;
      }
      set
      {
        __isset.action = true;
        this._action = value;
      }
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The i32 is cast to AwardAction as is, so a number with no named member is still
              // stored in Action.
              Action = (AwardAction)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // If field 2 arrives with any type other than I32, it is skipped, and Gold stays 0
              // with its flag false.
              Gold = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqAwardAction");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.action) {
        field.Name = "action";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying int, which mirrors the cast in Read.
        oprot.WriteI32((int)Action);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows Action by its enum name, or by its number when no member matches, then Gold. Both
    /// appear whether or not they were set.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqAwardAction(");
      __sb.Append("Action: ");
      __sb.Append(Action);
      __sb.Append(",Gold: ");
      __sb.Append(Gold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
