/*
 * Carries a single bool under Thrift field ID 1. The setter flags it in __isset, and Write sends
 * it only when the flag is set. Read assigns it through the setter only when field 1 arrives with
 * Bool type.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqCollectUserVs3SortAward : Thrift.Protocol.TBase
  {
    private bool _collect;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool collect;
    }

    public ReqCollectUserVs3SortAward() {
    }

    public bool Collect
    {
      get
      {
        return _collect;
      }
      set
      {
        // Assigning false still raises the flag. That way an explicit false is sent, while an
        // unassigned value is left out.
        __isset.collect = true;
        this._collect = value;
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
            // Only a Bool-typed field 1 is accepted. Any other type is skipped, and Collect keeps
            // its prior value.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Collect = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCollectUserVs3SortAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // When this field is left out, the reader's __isset.collect stays false. Checking that flag
      // is the only way the reader can tell an omitted value from an explicit false.
      if (__isset.collect) {
        field.Name = "collect";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Collect);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// An unset Collect prints as False, the same as an explicit false.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCollectUserVs3SortAward(");
      __sb.Append("Collect: ");
      __sb.Append(Collect);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
