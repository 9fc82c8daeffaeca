/*
 * Represents a response carrying three 32-bit amounts (gold, dollar, exp), an optional LvUpResult
 * from the Common namespace and an optional next TaskDetail, and serializes it with a Thrift
 * protocol. Setters flag each field as present in __isset, and Read populates fields through those
 * setters as it meets them. Write emits fields 1 to 5 in ID order, each only if flagged; the two
 * struct fields also need a non-null value. Nested structs do their own encoding through their
 * Read and Write methods.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCollectTaskAward : Thrift.Protocol.TBase
  {
    private int _gold;
    private int _dollar;
    private int _exp;
    private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;
    private TaskDetail _nextTaskDetail;

    /// <summary>
    /// The flags mirror the five fields in the same order. A default-constructed instance has all
    /// of them false, so Write on it produces just the stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool gold;
      public bool dollar;
      public bool exp;
      public bool lvUpResult;
      public bool nextTaskDetail;
    }

    public RspCollectTaskAward() {
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int Dollar
    {
      get
      {
        return _dollar;
      }
      set
      {
        __isset.dollar = true;
        this._dollar = value;
      }
    }

    public int Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUpResult
    {
      get
      {
        return _lvUpResult;
      }
      set
      {
        __isset.lvUpResult = true;
        this._lvUpResult = value;
      }
    }

    public TaskDetail NextTaskDetail
    {
      get
      {
        return _nextTaskDetail;
      }
      set
      {
        __isset.nextTaskDetail = true;
        this._nextTaskDetail = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads field headers until the stop marker. Fields absent from the stream keep their
      // current values and flags, so reusing an instance for a second Read can carry over fields
      // from the first.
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
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Dollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested result is assigned before it is read, so its own Read fills it. If that
              // nested Read throws, LvUpResult is already set to a partly filled object.
              LvUpResult = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
              LvUpResult.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NextTaskDetail = new TaskDetail();
              NextTaskDetail.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 5 are skipped by type, so the message tolerates fields this class
          // does not know.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCollectTaskAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, after only Gold = 50 and Exp = 10 are set, Write emits field 1 with 50 and
      // field 3 with 10. It leaves out field 2, even though Dollar reads as 0.
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      if (__isset.dollar) {
        field.Name = "dollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Dollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (LvUpResult != null && __isset.lvUpResult) {
        field.Name = "lvUpResult";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        LvUpResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A null NextTaskDetail is left off the wire even when assigning null has set its flag.
      if (NextTaskDetail != null && __isset.nextTaskDetail) {
        field.Name = "nextTaskDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        NextTaskDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCollectTaskAward(");
      // All five members are printed: null nested objects show as <null> and unset ints as 0.
      __sb.Append("Gold: ");
      __sb.Append(Gold);
      __sb.Append(",Dollar: ");
      __sb.Append(Dollar);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",LvUpResult: ");
      __sb.Append(LvUpResult== null ? "<null>" : LvUpResult.ToString());
      __sb.Append(",NextTaskDetail: ");
      __sb.Append(NextTaskDetail== null ? "<null>" : NextTaskDetail.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
