/*
 * Carries a score and two nested structs, a Vs3HistoryBean and a UserTool, as Thrift fields 1 to
 * 3. Setters raise flags in __isset. Write sends the int when its flag is set, and sends each
 * nested struct only when it is both flagged and non-null, handing its body to that struct's own
 * Write. Read rebuilds each nested struct through its own Read, so the bytes inside fields 2 and 3
 * are parsed entirely by those types.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class PublishAttacked : Thrift.Protocol.TBase
  {
    private int _currentScore;
    private Vs3HistoryBean _historyBean;
    private UserTool _shieldTool;

    /// <summary>
    /// Every flag starts false. Setting HistoryBean or ShieldTool to null still raises its flag.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentScore;
      public bool historyBean;
      public bool shieldTool;
    }

    public PublishAttacked() {
    }

    public int CurrentScore
    {
      get
      {
        return _currentScore;
      }
      set
      {
        __isset.currentScore = true;
        this._currentScore = value;
      }
    }

    public Vs3HistoryBean HistoryBean
    {
      get
      {
        return _historyBean;
      }
      set
      {
        __isset.historyBean = true;
        this._historyBean = value;
      }
    }

    public UserTool ShieldTool
    {
      get
      {
        return _shieldTool;
      }
      set
      {
        __isset.shieldTool = true;
        this._shieldTool = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop ends the loop. Fields that do not appear in the stream keep whatever values they
        // already held.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A fresh object is created on each read, so a nested struct left from an earlier read
            // is replaced rather than merged.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              HistoryBean = new Vs3HistoryBean();
              HistoryBean.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ShieldTool = new UserTool();
              ShieldTool.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so extra fields from a peer do not stop the read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishAttacked");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentScore) {
        field.Name = "currentScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentScore);
        oprot.WriteFieldEnd();
      }
      // The null check means a flagged but null reference leaves the field out instead of writing
      // an empty struct body.
      if (HistoryBean != null && __isset.historyBean) {
        field.Name = "historyBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        HistoryBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ShieldTool != null && __isset.shieldTool) {
        field.Name = "shieldTool";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ShieldTool.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishAttacked(");
      __sb.Append("CurrentScore: ");
      __sb.Append(CurrentScore);
      __sb.Append(",HistoryBean: ");
      // A null nested struct prints as <null>. A set one prints through its own ToString.
      __sb.Append(HistoryBean== null ? "<null>" : HistoryBean.ToString());
      __sb.Append(",ShieldTool: ");
      __sb.Append(ShieldTool== null ? "<null>" : ShieldTool.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
