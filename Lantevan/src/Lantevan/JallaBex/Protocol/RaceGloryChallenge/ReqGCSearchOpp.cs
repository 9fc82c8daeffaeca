/*
 * Carries a tier, a score and a cost as three I32 Thrift fields with IDs 1 to 3. Each setter flags
 * its field, and Write emits exactly the flagged fields in ID order. Read accepts each field only
 * with I32 type and skips every other ID or type.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class ReqGCSearchOpp : Thrift.Protocol.TBase
  {
    private int _tier;
    private int _score;
    private int _cost;

    /// <summary>
    /// All three fields are value types, so these flags are the only record of whether a value was
    /// assigned or is just the default 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tier;
      public bool score;
      public bool cost;
    }

    public ReqGCSearchOpp() {
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public int Score
    {
      get
      {
        return _score;
      }
      set
      {
        __isset.score = true;
        this._score = value;
      }
    }

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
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
          // Fields may arrive in any order. Each one is dispatched by ID, and a repeated ID
          // overwrites the earlier value.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGCSearchOpp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // No null check is needed here, because int fields are written whenever they are flagged.
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGCSearchOpp(");
      // Values print even when unset, so an untouched instance shows Tier: 0, Score: 0 and Cost:
      // 0.
      __sb.Append("Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Score: ");
      __sb.Append(Score);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
