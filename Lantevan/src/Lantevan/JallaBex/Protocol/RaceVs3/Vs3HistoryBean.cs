/*
 * Wraps a single 32-bit sequence number as Thrift field 1. Setting SeqNum raises __isset.seqNum,
 * which Write checks before emitting the field, so an explicitly assigned 0 is sent while an
 * untouched 0 is not.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class Vs3HistoryBean : Thrift.Protocol.TBase
  {
    private int _seqNum;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool seqNum;
    }

    public Vs3HistoryBean() {
    }

    public int SeqNum
    {
      get
      {
        return _seqNum;
      }
      set
      {
        __isset.seqNum = true;
        this._seqNum = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Goes through the setter so that a decoded value, including 0, is marked present
              // and will be written again.
              SeqNum = iprot.ReadI32();
            } else { 
              // A wrong wire type for ID 1 is skipped rather than treated as an error, leaving
              // SeqNum unset.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Vs3HistoryBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.seqNum) {
        field.Name = "seqNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeqNum);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows SeqNum whether or not it was set, so an unset number reads as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Vs3HistoryBean(");
      __sb.Append("SeqNum: ");
      __sb.Append(SeqNum);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
