/*
 * Carries two optional fields over a Thrift protocol: an operator code and a replay thumbnail
 * struct. Each property setter records presence in __isset, and Read fills the properties through
 * those setters as matching fields arrive. Write emits only the fields whose flag is set, so an
 * instance round-trips exactly the fields that were assigned or read. Read does not clear earlier
 * values, so a reused instance keeps any field the new input omits.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class ReqSubmitRandomRace : Thrift.Protocol.TBase
  {
    private CareerOperator _op;
    private ReplayThumb _replayThumb;

    /// <summary>
    /// Presence flags are written by the property setters and consulted by Write, and this class
    /// never clears them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool op;
      public bool replayThumb;
    }

    public ReqSubmitRandomRace() {
    }

    public CareerOperator Op
    {
      get
      {
        return _op;
      }
      set
      {
        __isset.op = true;
        this._op = value;
      }
    }

    public ReplayThumb ReplayThumb
    {
      get
      {
        return _replayThumb;
      }
      set
      {
        __isset.replayThumb = true;
        this._replayThumb = value;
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
              // The raw 32-bit value is cast without range checking, so a number outside the
              // enum's named members still becomes an Op value and is written back unchanged.
              Op = (CareerOperator)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ReplayThumb = new ReplayThumb();
              ReplayThumb.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqSubmitRandomRace");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.op) {
        field.Name = "op";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Op);
        oprot.WriteFieldEnd();
      }
      // Assigning null still sets the flag, so the null check is what keeps a null thumbnail from
      // being written.
      if (ReplayThumb != null && __isset.replayThumb) {
        field.Name = "replayThumb";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ReplayThumb.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqSubmitRandomRace(");
      __sb.Append("Op: ");
      __sb.Append(Op);
      __sb.Append(",ReplayThumb: ");
      __sb.Append(ReplayThumb == null ? "<null>" : ReplayThumb.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
