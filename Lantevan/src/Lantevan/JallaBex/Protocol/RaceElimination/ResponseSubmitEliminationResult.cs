/*
 * Carries the reply to a submitted elimination result: a validity flag and three 32-bit integers
 * named for a decal dollar amount, current gold and current dollar, mapped to Thrift field IDs 1
 * to 4. Each setter raises a matching __isset flag, and Write emits only flagged fields. Read
 * assigns through the setters, so a decoded object's flags show which of the four arrived. All
 * four are value types, so an absent field reads as false or 0, and only the flags tell that apart
 * from a sent false or 0.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class ResponseSubmitEliminationResult : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Defaults to false, so a reply that omits field 1 looks the same as one sending false unless
    /// __isset.valid is checked.
    /// </summary>
    private bool _valid;
    /// <summary>
    /// All three amounts are signed 32-bit, so they range from -2147483648 to 2147483647 on the
    /// wire.
    /// </summary>
    private int _decalDollar;
    private int _currentGold;
    private int _currentDollar;

    /// <summary>
    /// A public struct field, so a flag can be cleared directly to suppress that field in Write
    /// without changing its value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool valid;
      public bool decalDollar;
      public bool currentGold;
      public bool currentDollar;
    }

    public ResponseSubmitEliminationResult() {
    }

    public bool Valid
    {
      get
      {
        return _valid;
      }
      set
      {
        __isset.valid = true;
        this._valid = value;
      }
    }

    public int DecalDollar
    {
      get
      {
        return _decalDollar;
      }
      set
      {
        __isset.decalDollar = true;
        this._decalDollar = value;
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

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
      }
    }

    /// <summary>
    /// Unknown IDs, and known IDs with the wrong type, are skipped. For example, field 3 sent as a
    /// 64-bit integer leaves CurrentGold at its prior value.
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Valid = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DecalDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseSubmitEliminationResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Written whenever flagged, even when false. Assigning Valid = false sends field 1, while
      // leaving it unset sends nothing.
      if (__isset.valid) {
        field.Name = "valid";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Valid);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalDollar) {
        field.Name = "decalDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every value, showing unset ones as their defaults, so this text cannot show presence;
    /// only __isset can.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseSubmitEliminationResult(");
      __sb.Append("Valid: ");
      __sb.Append(Valid);
      __sb.Append(",DecalDollar: ");
      __sb.Append(DecalDollar);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
