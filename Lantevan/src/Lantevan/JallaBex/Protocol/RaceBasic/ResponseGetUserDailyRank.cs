/*
 * Carries one optional nested TierSortDetail as field 1 of a Thrift struct: Read decodes it from a
 * protocol stream and Write encodes it back. The Detail setter records presence in __isset, and
 * Read assigns through that setter, so a field received on input is written again on output. Write
 * leaves the field out when it was never set or was set to null. ToString shows the nested value
 * or <null>.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseGetUserDailyRank : Thrift.Protocol.TBase
  {
    private TierSortDetail _detail;

    /// <summary>
    /// Presence flag for Detail. It is false on a new instance and becomes true on any assignment
    /// to Detail, including an assignment of null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool detail;
    }

    public ResponseGetUserDailyRank() {
    }

    public TierSortDetail Detail
    {
      get
      {
        return _detail;
      }
      set
      {
        __isset.detail = true;
        this._detail = value;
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
        // Dispatch is by field ID, so fields may arrive in any order. ID 1 with type Struct
        // becomes a fresh TierSortDetail. Any other ID, or ID 1 with another type, is skipped by
        // Skip so the stream stays aligned for the next field. A repeated ID 1 replaces the
        // earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Detail = new TierSortDetail();
              Detail.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGetUserDailyRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed. After Detail = null the flag is true, so the null test alone keeps
      // Write from calling Write on a missing object.
      if (Detail != null && __isset.detail) {
        field.Name = "detail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Detail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseGetUserDailyRank(");
      __sb.Append("Detail: ");
      __sb.Append(Detail== null ? "<null>" : Detail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
