/*
 * Holds two strings and an Award and moves them through a Thrift protocol. Setters flag each field
 * in __isset, and Write sends a field only when it is both flagged and non-null. Read assigns
 * through the setters until the stop marker and decodes the nested Award with its own Read.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ActTaskInfo : Thrift.Protocol.TBase
  {
    private string _title;
    private string _txt;
    private Lantevan.JallaBex.Protocol.Common.Award _taskAward;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool title;
      public bool txt;
      public bool taskAward;
    }

    public ActTaskInfo() {
    }

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        // The flag is raised even when null is assigned, but Write also checks for null, so null
        // is never sent.
        __isset.title = true;
        this._title = value;
      }
    }

    public string Txt
    {
      get
      {
        return _txt;
      }
      set
      {
        __isset.txt = true;
        this._txt = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.Award TaskAward
    {
      get
      {
        return _taskAward;
      }
      set
      {
        __isset.taskAward = true;
        this._taskAward = value;
      }
    }

    /// <summary>
    /// Decodes in place without clearing earlier values. A field whose wire type does not match is
    /// skipped and leaves its property as it was.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Txt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A new Award is created and flagged, then its Read consumes the nested struct through
            // that struct's own stop marker. A repeated field 3 replaces the earlier Award.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TaskAward = new Lantevan.JallaBex.Protocol.Common.Award();
              TaskAward.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActTaskInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Needs both a non-null value and the flag, so assigning null is enough to drop the title
      // from the output.
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Txt != null && __isset.txt) {
        field.Name = "txt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Txt);
        oprot.WriteFieldEnd();
      }
      // The nested Award writes its own fields and stop marker between this field's begin and end.
      if (TaskAward != null && __isset.taskAward) {
        field.Name = "taskAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        TaskAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Only TaskAward is guarded for null, because Append adds nothing for a null string, while
    /// calling ToString on a null Award would throw.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ActTaskInfo(");
      __sb.Append("Title: ");
      __sb.Append(Title);
      __sb.Append(",Txt: ");
      __sb.Append(Txt);
      __sb.Append(",TaskAward: ");
      __sb.Append(TaskAward== null ? "<null>" : TaskAward.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
