/*
 * Carries one optional list of TaskVar entries over Thrift under field ID 1. Read rebuilds the
 * list from the list header and then each element's own struct. Write emits the list only when it
 * was assigned and is not null, and then writes the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class PublishMainTaskProgress : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<TaskVar> _targetList;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool targetList;
    }

    public PublishMainTaskProgress() {
    }

    public System.Collections.Generic.List<TaskVar> TargetList
    {
      get
      {
        return _targetList;
      }
      set
      {
        // Assigning null still raises the flag; Write's null check then keeps the field out.
        __isset.targetList = true;
        this._targetList = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list is made on each occurrence of ID 1, so any earlier list is
                // discarded.
                TargetList = new System.Collections.Generic.List<TaskVar>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // With a header count of 0 the loop body never runs, and TargetList ends up as an
                // empty, non-null list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TaskVar _elem3;
                  _elem3 = new TaskVar();
                  _elem3.Read(iprot);
                  TargetList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A wrong wire type for ID 1 is skipped, leaving TargetList and its flag as they
              // were.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishMainTaskProgress");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (TargetList != null && __isset.targetList) {
        field.Name = "targetList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // An empty list still writes field 1 with a zero-count header, which reads back as an
          // empty list. A null list, by contrast, writes nothing.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, TargetList.Count));
          foreach (TaskVar _iter4 in TargetList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishMainTaskProgress(");
      __sb.Append("TargetList: ");
      // Prints the list's type name through List<T>.ToString, not its entries.
      __sb.Append(TargetList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
