/*
 * Request message carrying a CareerOperator, a user id, an NPC index and an optional ReplayThumb,
 * together with its Thrift read and write logic. Setters mark fields in __isset and Write sends
 * only marked fields. Read fills fields through the same setters and skips anything with an
 * unknown ID or an unexpected wire type. The nested ReplayThumb is decoded and encoded by its own
 * Read and Write, so its inner fields follow its own presence flags.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqCareer : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Enum value carried as an I32 on field 1; the cast in Read accepts any integer, so a number
    /// outside the declared CareerOperator members is stored as it is.
    /// </summary>
    private CareerOperator _op;

    public CareerOperator Op {
      get {
        return _op;
      }
      set {
        __isset.op = true;
        this._op = value;
      }
    }

    private int _userId;

    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }

    private int _NPCIndex;

    public int NPCIndex {
      get {
        return _NPCIndex;
      }
      set {
        __isset.NPCIndex = true;
        this._NPCIndex = value;
      }
    }

    private ReplayThumb _replayThumb;

    public ReplayThumb ReplayThumb {
      get {
        return _replayThumb;
      }
      set {
        __isset.replayThumb = true;
        this._replayThumb = value;
      }
    }


    /// <summary>
    /// Presence flags raised by the setters; Write checks them field by field, and Read only ever
    /// sets them, never clears them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool op;
      public bool userId;
      public bool NPCIndex;
      public bool replayThumb;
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
              // The int is cast straight to the enum with no range check; for example, a wire
              // value of 99 yields (CareerOperator)99, which ToString prints as 99 when no member
              // has that value.
              Op = (CareerOperator)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NPCIndex = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each occurrence of field 4 builds a new ReplayThumb, whose constructor presets
              // DecalID to -1, and then hands the protocol to its Read.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCareer");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.op) {
        field.Name = "op";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The cast back to int mirrors the cast in Read, so the enum's numeric value survives a
        // round trip unchanged.
        oprot.WriteI32((int)Op);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.NPCIndex) {
        field.Name = "NPCIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NPCIndex);
        oprot.WriteFieldEnd();
      }
      // Requires both a non-null value and the flag; assigning null marks the field but writes
      // nothing.
      if (ReplayThumb != null && __isset.replayThumb) {
        field.Name = "replayThumb";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ReplayThumb.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCareer(");
      __sb.Append("Op: ");
      __sb.Append(Op);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",NPCIndex: ");
      __sb.Append(NPCIndex);
      __sb.Append(",ReplayThumb: ");
      __sb.Append(ReplayThumb== null ? "<null>" : ReplayThumb.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
