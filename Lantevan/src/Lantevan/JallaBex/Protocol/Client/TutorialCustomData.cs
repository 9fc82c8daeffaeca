/*
 * Carries an optional set of integers, TutorialTrigger, as Thrift field 1 and converts it to and
 * from a protocol stream. The property setter marks the set present. Read fills a new set element
 * by element from the stream. Write sends the field only when the flag is set and the set is not
 * null.
 */
namespace Lantevan.JallaBex.Protocol.Client
{

  [System.Serializable]
  public class TutorialCustomData : Thrift.Protocol.TBase
  {
    private Thrift.Collections.THashSet<int> _tutorialTrigger;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tutorialTrigger;
    }

    public TutorialCustomData() {
    }

    public Thrift.Collections.THashSet<int> TutorialTrigger
    {
      get
      {
        return _tutorialTrigger;
      }
      set
      {
        __isset.tutorialTrigger = true;
        this._tutorialTrigger = value;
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
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // The property creates a new set on each field 1 read, dropping earlier contents,
                // and marks it present even if the set on the wire has zero elements.
                TutorialTrigger = new Thrift.Collections.THashSet<int>();
                Thrift.Protocol.TSet _set1 = iprot.ReadSetBegin();
                // The loop is bounded by the count in the set header, so each iteration must
                // consume exactly one I32 to keep the stream aligned.
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  TutorialTrigger.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TutorialCustomData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Read never clears the flag, so once set, the field is written on every later Write while
      // the set is non-null.
      if (TutorialTrigger != null && __isset.tutorialTrigger) {
        field.Name = "tutorialTrigger";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count goes out before the elements. For {3, 7} this writes header (I32, 2), then 3
          // and 7 in the set's enumeration order.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, TutorialTrigger.Count));
          foreach (int _iter4 in TutorialTrigger)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TutorialCustomData(");
      __sb.Append("TutorialTrigger: ");
      __sb.Append(TutorialTrigger);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
