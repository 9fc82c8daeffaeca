/*
 * Wraps a single optional ActTaskDetail as Thrift struct field 1. Read builds a new ActTaskDetail
 * and lets it read itself from the stream. Write emits it only when the property has been set to a
 * non-null value.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class RspCollectActTaskAward : Thrift.Protocol.TBase
  {
    private ActTaskDetail _nextTaskDetail;

    /// <summary>
    /// Setting NextTaskDetail raises this flag. When the flag is false, or the value is null, Write
    /// sends an empty struct with just the Stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool nextTaskDetail;
    }

    public RspCollectActTaskAward() {
    }

    public ActTaskDetail NextTaskDetail
    {
      get
      {
        return _nextTaskDetail;
      }
      set
      {
        __isset.nextTaskDetail = true;
        this._nextTaskDetail = value;
      }
    }

    /// <summary>
    /// Any field other than a struct at ID 1 is skipped, so NextTaskDetail stays null unless a
    /// matching field arrives.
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
              NextTaskDetail = new ActTaskDetail();
              NextTaskDetail.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCollectActTaskAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (NextTaskDetail != null && __isset.nextTaskDetail) {
        field.Name = "nextTaskDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The nested detail writes its own begin, fields and Stop between this field's markers.
        NextTaskDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCollectActTaskAward(");
      __sb.Append("NextTaskDetail: ");
      // A missing detail prints as <null>.
      __sb.Append(NextTaskDetail== null ? "<null>" : NextTaskDetail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
