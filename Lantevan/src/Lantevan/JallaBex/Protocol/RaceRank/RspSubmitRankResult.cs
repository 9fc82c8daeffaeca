/*
 * Holds a submission reply made of three nested structs (an award, a PVP award and a level-up
 * result), each read and written through its own Thrift methods. Setters flag presence in __isset.
 * Write emits each struct only when it is flagged and non-null, in ID order 1 to 3, and then
 * writes the Stop marker. Read loops over the incoming fields, builds a new nested object for each
 * recognized struct field and skips anything else.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class RspSubmitRankResult : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.Award _currentAward;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _pvpAward;
    private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;

    /// <summary>
    /// All three members are references, so a flag can be true while the value is null, and Write
    /// treats that case as absent.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentAward;
      public bool pvpAward;
      public bool lvUpResult;
    }

    public RspSubmitRankResult() {
    }

    public Lantevan.JallaBex.Protocol.Common.Award CurrentAward
    {
      get
      {
        return _currentAward;
      }
      set
      {
        __isset.currentAward = true;
        this._currentAward = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PVPAward PvpAward
    {
      get
      {
        return _pvpAward;
      }
      set
      {
        __isset.pvpAward = true;
        this._pvpAward = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUpResult
    {
      get
      {
        return _lvUpResult;
      }
      set
      {
        __isset.lvUpResult = true;
        this._lvUpResult = value;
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
            // The type test guards against a field 1 sent as a non-struct; such a field is
            // skipped, and CurrentAward keeps its previous value.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each recognized field allocates a new object, so if field 1 appears twice in one
              // stream, the second award replaces the first.
              CurrentAward = new Lantevan.JallaBex.Protocol.Common.Award();
              CurrentAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PvpAward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              PvpAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LvUpResult = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
              LvUpResult.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after each field, whether it was decoded or skipped, before the next
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspSubmitRankResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // If nothing is set, the output is an empty struct: just the begin marker, the Stop field
      // and the end marker.
      if (CurrentAward != null && __isset.currentAward) {
        field.Name = "currentAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CurrentAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PvpAward != null && __isset.pvpAward) {
        field.Name = "pvpAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PvpAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LvUpResult != null && __isset.lvUpResult) {
        field.Name = "lvUpResult";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        LvUpResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspSubmitRankResult(");
      __sb.Append("CurrentAward: ");
      // Each member prints its own ToString, or <null> when it is missing, so the output shows
      // presence only through null and not through __isset.
      __sb.Append(CurrentAward== null ? "<null>" : CurrentAward.ToString());
      __sb.Append(",PvpAward: ");
      __sb.Append(PvpAward== null ? "<null>" : PvpAward.ToString());
      __sb.Append(",LvUpResult: ");
      __sb.Append(LvUpResult== null ? "<null>" : LvUpResult.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
