/*
 * Holds two optional 64-bit integers and moves them to and from a Thrift protocol stream as a
 * struct with field IDs 1 and 2. Each setter also raises a matching flag in __isset, and Write
 * emits only flagged fields, so a value counts as present only once something has assigned it:
 * caller code or Read. Read accepts the fields in any order and skips unknown IDs and wrong wire
 * types. It stops at the Stop marker, which Write always ends with.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class TaskVar : Thrift.Protocol.TBase
  {
    private long _actual;
    private long _target;

    /// <summary>
    /// Presence flags that Write consults; a caller can clear one to leave that field off the wire
    /// while its value stays in memory.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool actual;
      public bool target;
    }

    public TaskVar() {
    }

    public long Actual
    {
      get
      {
        return _actual;
      }
      set
      {
        __isset.actual = true;
        this._actual = value;
      }
    }

    public long Target
    {
      get
      {
        return _target;
      }
      set
      {
        __isset.target = true;
        this._target = value;
      }
    }

    /// <summary>
    /// Nothing is reset first, so a field absent from the stream keeps whatever this instance held
    /// before; on a fresh instance it reads as 0 with its flag false.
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
            // A field 1 sent with any type other than I64, for example I32, is skipped whole, and
            // Actual stays as it was.
            if (field.Type == Thrift.Protocol.TType.I64) {
              Actual = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Target = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TaskVar");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and each block sets Name, Type and ID before writing, so nothing
      // carries over between fields.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.actual) {
        field.Name = "actual";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Actual);
        oprot.WriteFieldEnd();
      }
      if (__isset.target) {
        field.Name = "target";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Target);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TaskVar(");
      __sb.Append("Actual: ");
      __sb.Append(Actual);
      __sb.Append(",Target: ");
      __sb.Append(Target);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
