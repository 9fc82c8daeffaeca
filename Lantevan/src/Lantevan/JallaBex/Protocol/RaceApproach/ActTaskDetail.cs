/*
 * Holds one task record with an integer category ID, a task ID, a nested ActTaskInfo, a list of
 * ActTaskVar entries and two booleans, and moves it through Thrift. Setters flag fields in
 * __isset, and Write checks those flags before sending each field. The nested struct and the list
 * are also sent only when non-null. Read dispatches incoming fields by ID until the stop marker
 * and builds the nested info and each list element through their own Read methods.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ActTaskDetail : Thrift.Protocol.TBase
  {
    private int _taskCategoryId;
    private int _taskId;
    private ActTaskInfo _taskInfo;
    private System.Collections.Generic.List<ActTaskVar> _targetList;
    private bool _completed;
    private bool _awardEnd;

    /// <summary>
    /// Presence flags, one per field and false by default. Only the setters raise them, and only
    /// Write reads them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool taskCategoryId;
      public bool taskId;
      public bool taskInfo;
      public bool targetList;
      public bool completed;
      public bool awardEnd;
    }

    public ActTaskDetail() {
    }

    public int TaskCategoryId
    {
      get
      {
        return _taskCategoryId;
      }
      set
      {
        // Assigning any value, 0 included, marks the field for Write.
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

    public ActTaskInfo TaskInfo
    {
      get
      {
        return _taskInfo;
      }
      set
      {
        __isset.taskInfo = true;
        this._taskInfo = value;
      }
    }

    public System.Collections.Generic.List<ActTaskVar> TargetList
    {
      get
      {
        return _targetList;
      }
      set
      {
        // Only assignment raises this flag, and adding items to the returned list does not. A list
        // must pass through this setter once before Write will send it.
        __isset.targetList = true;
        this._targetList = value;
      }
    }

    public bool Completed
    {
      get
      {
        return _completed;
      }
      set
      {
        // Assigning false still raises the flag, so Write then sends an explicit false instead of
        // leaving the field out.
        __isset.completed = true;
        this._completed = value;
      }
    }

    public bool AwardEnd
    {
      get
      {
        return _awardEnd;
      }
      set
      {
        __isset.awardEnd = true;
        this._awardEnd = value;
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
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TaskInfo = new ActTaskInfo();
              TaskInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // The new list is assigned before the header is read, which flags the field even when
            // the count is zero, so an empty input list comes back as an empty, flagged list
            // rather than null. Example: a header count of 3 reads three ActTaskVar structs in
            // order and appends them.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                TargetList = new System.Collections.Generic.List<ActTaskVar>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ActTaskVar _elem3;
                  // Each element is a fresh ActTaskVar whose Read consumes exactly one nested
                  // struct, up to and including its stop marker.
                  _elem3 = new ActTaskVar();
                  _elem3.Read(iprot);
                  TargetList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Completed = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              AwardEnd = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 6 are skipped whole, so extra fields in the input do not break
          // decoding.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order and then the stop marker. One TField is reused,
    /// and each block overwrites Name, Type and ID before WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActTaskDetail");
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
      if (TaskInfo != null && __isset.taskInfo) {
        field.Name = "taskInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        TaskInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The list is written only when it is both flagged and non-null; a flagged null list is left
      // out.
      if (TargetList != null && __isset.targetList) {
        field.Name = "targetList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the list's current Count, and then each
          // element writes itself. Changing the list during this loop makes List<T> enumeration
          // throw.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TargetList.Count));
          foreach (ActTaskVar _iter4 in TargetList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.completed) {
        field.Name = "completed";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Completed);
        oprot.WriteFieldEnd();
      }
      if (__isset.awardEnd) {
        field.Name = "awardEnd";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AwardEnd);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all six values whether flagged or not, and prints &lt;null&gt; for a missing
    /// TaskInfo.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActTaskDetail(");
      __sb.Append("TaskCategoryId: ");
      __sb.Append(TaskCategoryId);
      __sb.Append(",TaskId: ");
      __sb.Append(TaskId);
      __sb.Append(",TaskInfo: ");
      __sb.Append(TaskInfo== null ? "<null>" : TaskInfo.ToString());
      __sb.Append(",TargetList: ");
      // Appends the list through its own ToString, which for List<T> gives the type name rather
      // than the elements. A null list appends nothing.
      __sb.Append(TargetList);
      __sb.Append(",Completed: ");
      __sb.Append(Completed);
      __sb.Append(",AwardEnd: ");
      __sb.Append(AwardEnd);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
