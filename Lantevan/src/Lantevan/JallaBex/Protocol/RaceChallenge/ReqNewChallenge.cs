/*
 * Serializes a Thrift request with two optional 32-bit integers: field 1 is UserId and field 2 is
 * RevengeCount. Each property setter raises a matching flag in __isset, and Write emits a field
 * only when its flag is raised, so a value never assigned is left off the wire rather than sent as
 * zero. Read assigns through those setters, so fields decoded from the stream count as set and are
 * re-emitted by a later Write.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class ReqNewChallenge : Thrift.Protocol.TBase
  {
    private int _userId;
    private int _revengeCount;

    /// <summary>
    /// Flags start false in a new instance. Only the setters raise them, and nothing in this class
    /// clears them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool revengeCount;
    }

    public ReqNewChallenge() {
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public int RevengeCount
    {
      get
      {
        return _revengeCount;
      }
      set
      {
        __isset.revengeCount = true;
        this._revengeCount = value;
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
            // A field with id 1 but a type other than I32 is skipped, leaving UserId at its
            // previous value and its flag untouched; field 2 below follows the same rule.
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RevengeCount = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqNewChallenge");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.revengeCount) {
        field.Name = "revengeCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RevengeCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values even when unset, so an unassigned field shows as 0 and cannot be told
    /// apart from an explicit 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqNewChallenge(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",RevengeCount: ");
      __sb.Append(RevengeCount);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
