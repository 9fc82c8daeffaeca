/*
 * Carries one optional 32-bit integer, OppUserId, as Thrift field 1. The property setter records
 * that the value was supplied. Write emits the field only when that record exists. Read decodes
 * through the setter, so a message read from a stream reports the field as set and writes it out
 * again unchanged.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqVs3Start : Thrift.Protocol.TBase
  {
    private int _oppUserId;

    /// <summary>
    /// Presence flags, one per field. They start false, and only the property setter raises them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool oppUserId;
    }

    public ReqVs3Start() {
    }

    public int OppUserId
    {
      get
      {
        return _oppUserId;
      }
      set
      {
        // Assigning any value, including 0, marks the field for Write.
        __isset.oppUserId = true;
        this._oppUserId = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Fields absent from the stream leave OppUserId and its flag as they were, because Read does
      // not reset anything first.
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
              OppUserId = iprot.ReadI32();
            } else { 
              // A field with ID 1 but a type other than I32 is consumed and dropped rather than
              // read as an integer.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqVs3Start");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The field is sent only if it was assigned, so a default instance produces an empty struct.
      if (__isset.oppUserId) {
        field.Name = "oppUserId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppUserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqVs3Start(");
      __sb.Append("OppUserId: ");
      // Prints the stored value even when the flag is false, in which case it shows 0.
      __sb.Append(OppUserId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
