/*
 * Holds three Thrift fields: an award, a win score and a ladder result. Each property setter marks
 * its field in __isset. Write sends only the marked fields, so a struct built by hand carries just
 * what was assigned. Read walks the incoming fields by ID and sets them through the same setters,
 * so after a read the flags show which fields arrived.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class RspVs3Submit : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.PVPAward _pvpAward;
    private int _winScore;
    private LadderUpResult _ladderUpResult;

    /// <summary>
    /// A flag is set by assigning the property and is never cleared. Write leaves out any field
    /// whose flag is unset.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool pvpAward;
      public bool winScore;
      public bool ladderUpResult;
    }

    public RspVs3Submit() {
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

    public int WinScore
    {
      get
      {
        return _winScore;
      }
      set
      {
        __isset.winScore = true;
        this._winScore = value;
      }
    }

    public LadderUpResult LadderUpResult
    {
      get
      {
        return _ladderUpResult;
      }
      set
      {
        __isset.ladderUpResult = true;
        this._ladderUpResult = value;
      }
    }

    /// <summary>
    /// Reads until the Stop marker. A field whose ID is unknown, or whose wire type does not match,
    /// is skipped and leaves its property and flag unchanged.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The struct is assigned first, so the setter flags it, and then it fills itself
              // from the same protocol.
              PvpAward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              PvpAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WinScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LadderUpResult = new LadderUpResult();
              LadderUpResult.Read(iprot);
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
    /// Writes fields in ID order 1 to 3, then the Stop marker that Read ends on. One TField is
    /// reused and refilled before each field.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspVs3Submit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A struct field needs both a non-null value and its flag. Setting it to null marks it but
      // still leaves it out.
      if (PvpAward != null && __isset.pvpAward) {
        field.Name = "pvpAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PvpAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // WinScore has no null check, so once flagged it is written, even as 0.
      if (__isset.winScore) {
        field.Name = "winScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinScore);
        oprot.WriteFieldEnd();
      }
      if (LadderUpResult != null && __isset.ladderUpResult) {
        field.Name = "ladderUpResult";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        LadderUpResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all three fields whether flagged or not, with null structs shown as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspVs3Submit(");
      __sb.Append("PvpAward: ");
      __sb.Append(PvpAward== null ? "<null>" : PvpAward.ToString());
      __sb.Append(",WinScore: ");
      __sb.Append(WinScore);
      __sb.Append(",LadderUpResult: ");
      __sb.Append(LadderUpResult== null ? "<null>" : LadderUpResult.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
