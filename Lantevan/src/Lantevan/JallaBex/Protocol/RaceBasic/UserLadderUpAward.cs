/*
 * Carries a boolean status, an integer minimum level and a nested UserLadderAward reward as a
 * Thrift struct, and converts it to and from a Thrift protocol. Setters mark __isset flags, and
 * Write emits only marked members; the reward must also be non-null. The nested reward's bytes are
 * handled by UserLadderAward's own Read and Write. Each of those consumes or emits a complete
 * struct, so the outer field loop resumes at the next field.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class UserLadderUpAward : Thrift.Protocol.TBase
  {
    private bool _status;
    private int _minLevel;
    private UserLadderAward _reward;

    /// <summary>
    /// Setting reward to null still sets its flag, which is why Write adds its own null check.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool status;
      public bool minLevel;
      public bool reward;
    }

    public UserLadderUpAward() {
    }

    public bool status
    {
      get
      {
        return _status;
      }
      set
      {
        __isset.status = true;
        this._status = value;
      }
    }

    public int minLevel
    {
      get
      {
        return _minLevel;
      }
      set
      {
        __isset.minLevel = true;
        this._minLevel = value;
      }
    }

    public UserLadderAward reward
    {
      get
      {
        return _reward;
      }
      set
      {
        __isset.reward = true;
        this._reward = value;
      }
    }

    /// <summary>
    /// Field 1 must arrive as Bool, 2 as I32 and 3 as Struct. Any other wire type for a known ID is
    /// skipped and leaves that member and its flag untouched.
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
              status = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              minLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new UserLadderAward replaces any existing reward before reading. Because the
              // property is assigned first, the flag is set even if the nested read then fails.
              reward = new UserLadderAward();
              reward.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserLadderUpAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.status) {
        field.Name = "status";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(status);
        oprot.WriteFieldEnd();
      }
      if (__isset.minLevel) {
        field.Name = "minLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(minLevel);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: the flag alone would let through a reward that was set to null,
      // and calling Write on it would throw a NullReferenceException.
      if (reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserLadderUpAward(");
      // ToString ignores the flags, so unset members print their defaults, false and 0.
      __sb.Append("status: ");
      __sb.Append(status);
      __sb.Append(",minLevel: ");
      __sb.Append(minLevel);
      __sb.Append(",reward: ");
      __sb.Append(reward== null ? "<null>" : reward.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
