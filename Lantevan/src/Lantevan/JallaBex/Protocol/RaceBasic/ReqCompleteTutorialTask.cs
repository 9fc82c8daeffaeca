/*
 * Carries one int, Course, as field 1 of a Thrift struct. Its setter flags it in __isset, and
 * Write sends it only when flagged. Read assigns it through the setter when the field arrives as
 * I32, and it skips anything else until the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqCompleteTutorialTask : Thrift.Protocol.TBase
  {
    private int _course;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool course;
    }

    public ReqCompleteTutorialTask() {
    }

    public int Course
    {
      get
      {
        return _course;
      }
      set
      {
        __isset.course = true;
        this._course = value;
      }
    }

    /// <summary>
    /// Nothing is reset before reading. If the input lacks field 1, the earlier Course value and
    /// its flag stay as they were.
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
            // Field 1 under a type other than I32 is skipped, not converted.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Course = iprot.ReadI32();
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
    /// Course = 0 assigned explicitly is still written. An instance never assigned writes only the
    /// stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCompleteTutorialTask");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.course) {
        field.Name = "course";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Course);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints Course even when it was never set, so a 0 may mean either case.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCompleteTutorialTask(");
      __sb.Append("Course: ");
      __sb.Append(Course);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
