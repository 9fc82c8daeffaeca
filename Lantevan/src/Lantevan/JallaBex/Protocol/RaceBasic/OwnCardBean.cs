/*
 * Transfers two integers and one flag over a Thrift protocol as field IDs 1 to 3. Property setters
 * mark each field present in __isset, and Read assigns through the setters for each matching
 * field. Write outputs only fields marked present, so an instance with only ExpireDays set
 * serialises just field 1. Values read from the wire are not range-checked, so negative numbers
 * pass through unchanged.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class OwnCardBean : Thrift.Protocol.TBase
  {
    private int _expireDays;
    private bool _todayHasGot;
    private int _secondRemain;

    /// <summary>
    /// A default-constructed object has all three flags false, so Write on it produces an empty
    /// struct.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool expireDays;
      public bool todayHasGot;
      public bool secondRemain;
    }

    public OwnCardBean() {
    }

    public int ExpireDays
    {
      get
      {
        return _expireDays;
      }
      set
      {
        // The flag is set before the value is stored, and both happen on every assignment,
        // including those made by Read.
        __isset.expireDays = true;
        this._expireDays = value;
      }
    }

    public bool TodayHasGot
    {
      get
      {
        return _todayHasGot;
      }
      set
      {
        __isset.todayHasGot = true;
        this._todayHasGot = value;
      }
    }

    public int SecondRemain
    {
      get
      {
        return _secondRemain;
      }
      set
      {
        __isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop runs until a Stop header. Fields may arrive in any order because each is
        // dispatched by its ID rather than its position.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ExpireDays = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 is accepted only with type Bool. For example, an I32 sent under ID 2 is
            // skipped, leaving TodayHasGot false and unflagged.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              TodayHasGot = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SecondRemain = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OwnCardBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.expireDays) {
        field.Name = "expireDays";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpireDays);
        oprot.WriteFieldEnd();
      }
      if (__isset.todayHasGot) {
        field.Name = "todayHasGot";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TodayHasGot);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reports current values without regard to flags, so an unset integer prints as 0, the same as
    /// a transmitted 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("OwnCardBean(");
      __sb.Append("ExpireDays: ");
      __sb.Append(ExpireDays);
      __sb.Append(",TodayHasGot: ");
      __sb.Append(TodayHasGot);
      __sb.Append(",SecondRemain: ");
      __sb.Append(SecondRemain);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
