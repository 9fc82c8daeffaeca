/*
 * Pairs a task category ID with a task ID as Thrift I32 fields 1 and 2. Setting either property
 * marks it in __isset. Write sends only marked fields, and Read sets the properties, and thus the
 * flags, for those that arrive with the right type.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ReqCollectActTaskAward : Thrift.Protocol.TBase
  {
    private int _taskCategoryId;
    private int _taskId;

    /// <summary>
    /// Both flags start false, so a caller must assign both properties for both IDs to be written.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool taskCategoryId;
      public bool taskId;
    }

    public ReqCollectActTaskAward() {
    }

    public int TaskCategoryId
    {
      get
      {
        return _taskCategoryId;
      }
      set
      {
        __isset.taskCategoryId = true;
        this._taskCategoryId = value;
      }
    }

    public int TaskId
    {
      get
      {
        return _taskId;
      }
      set
      {
        __isset.taskId = true;
        this._taskId = value;
      }
    }

    /// <summary>
    /// An ID other than 1 or 2 is skipped whatever its type. A field 1 or 2 with a non-I32 type is
    /// skipped too, leaving that property at its former value.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              TaskCategoryId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TaskId = iprot.ReadI32();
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
    /// Field order on output is fixed by ID, 1 then 2, regardless of the order in which the
    /// properties were set.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCollectActTaskAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.taskCategoryId) {
        field.Name = "taskCategoryId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TaskCategoryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.taskId) {
        field.Name = "taskId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TaskId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both numbers even if unset, in which case they appear as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCollectActTaskAward(");
      __sb.Append("TaskCategoryId: ");
      __sb.Append(TaskCategoryId);
      __sb.Append(",TaskId: ");
      __sb.Append(TaskId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
