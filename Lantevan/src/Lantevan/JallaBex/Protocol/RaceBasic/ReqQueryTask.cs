/*
 * Converts a request carrying one boolean flag to and from the Thrift wire format. The MainTask
 * setter marks the field present, Write sends field 1 only when it is marked, and Read restores it
 * only when field 1 arrives with the Bool wire type.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqQueryTask : Thrift.Protocol.TBase
  {
    private bool _mainTask;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool mainTask;
    }

    public ReqQueryTask() {
    }

    /// <summary>
    /// Reading before any assignment returns false with the flag unset, which looks the same as a
    /// deliberately assigned false.
    /// </summary>
    public bool MainTask
    {
      get
      {
        return _mainTask;
      }
      set
      {
        __isset.mainTask = true;
        this._mainTask = value;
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              MainTask = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqQueryTask");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Presence, not the value, decides output: MainTask = false is written as field 1 with value
      // false, while an unassigned instance sends only the Stop marker.
      if (__isset.mainTask) {
        field.Name = "mainTask";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(MainTask);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqQueryTask(");
      __sb.Append("MainTask: ");
      // The boolean is appended through StringBuilder, so it prints as True or False.
      __sb.Append(MainTask);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
