/*
 * Carries an optional set of strings as Thrift field 1. Read rebuilds the set from a wire set of
 * strings. Write emits the set with its current count when it is present and non-null, and the
 * setter marks presence for Write.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class StoreIapFirstRecord : Thrift.Protocol.TBase
  {
    private Thrift.Collections.THashSet<string> _firstPaidRecord;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool firstPaidRecord;
    }

    public StoreIapFirstRecord() {
    }

    public Thrift.Collections.THashSet<string> FirstPaidRecord
    {
      get
      {
        return _firstPaidRecord;
      }
      set
      {
        __isset.firstPaidRecord = true;
        this._firstPaidRecord = value;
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
                // A fresh set replaces any earlier one, so reading into a reused object does not
                // merge with old entries.
                FirstPaidRecord = new Thrift.Collections.THashSet<string>();
                Thrift.Protocol.TSet _set1 = iprot.ReadSetBegin();
                // The loop runs exactly the element count from the set header; a count of zero
                // yields an empty but present set.
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  // Equal strings collapse: a wire set of three entries with two alike leaves two
                  // entries, and a later Write sends a count of 2.
                  FirstPaidRecord.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreIapFirstRecord");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (FirstPaidRecord != null && __isset.firstPaidRecord) {
        field.Name = "firstPaidRecord";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from FirstPaidRecord.Count and has to equal the number of
          // strings written next.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.String, FirstPaidRecord.Count));
          foreach (string _iter4 in FirstPaidRecord)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreIapFirstRecord(");
      __sb.Append("FirstPaidRecord: ");
      // Appends whatever the set object's ToString returns, not a listing of its strings built
      // here; a null set appends nothing.
      __sb.Append(FirstPaidRecord);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
