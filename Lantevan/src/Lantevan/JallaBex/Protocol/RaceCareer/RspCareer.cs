/*
 * Carries four optional response fields over a Thrift protocol: a nested CareerRaceDetail struct,
 * an unlock index byte, a remaining count and a nested LvUpResult struct from the Common
 * namespace. Setters raise presence flags, and Read decodes fields in any order by ID, assigning
 * through those setters. Write emits fields 1 through 4 in ID order for flags that are set,
 * skipping struct fields that are null. Nested structs read and write themselves, so their framing
 * must match what this type expects.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class RspCareer : Thrift.Protocol.TBase
  {
    private CareerRaceDetail _race;
    private byte _unLockIndex;
    private int _remainCnt;
    private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;

    /// <summary>
    /// Flags are raised only by setters and never lowered here, so once a field is present on an
    /// instance it stays present for every later Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool race;
      public bool unLockIndex;
      public bool remainCnt;
      public bool lvUpResult;
    }

    public RspCareer() {
    }

    public CareerRaceDetail Race
    {
      get
      {
        return _race;
      }
      set
      {
        __isset.race = true;
        this._race = value;
      }
    }

    public byte UnLockIndex
    {
      get
      {
        return _unLockIndex;
      }
      set
      {
        __isset.unLockIndex = true;
        this._unLockIndex = value;
      }
    }

    public int RemainCnt
    {
      get
      {
        return _remainCnt;
      }
      set
      {
        __isset.remainCnt = true;
        this._remainCnt = value;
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Fields may arrive in any order. Each case checks the wire type before reading, so a
        // mismatched type is skipped and the property keeps its previous value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Race = new CareerRaceDetail();
              Race.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              UnLockIndex = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LvUpResult = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
              LvUpResult.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Fields with IDs beyond 4 fall to this case and are skipped, so a peer that sends extra
          // fields does not break this reader.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCareer");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A Race set to null is left out of the output even though its flag is set.
      if (Race != null && __isset.race) {
        field.Name = "race";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Race.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // UnLockIndex and RemainCnt are written whenever flagged, including zero, so an explicit 0
      // is sent while an unflagged field is not.
      if (__isset.unLockIndex) {
        field.Name = "unLockIndex";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(UnLockIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainCnt) {
        field.Name = "remainCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainCnt);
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values print regardless of flags, so an absent RemainCnt and an explicit 0 look identical
    /// here.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCareer(");
      __sb.Append("Race: ");
      __sb.Append(Race == null ? "<null>" : Race.ToString());
      __sb.Append(",UnLockIndex: ");
      __sb.Append(UnLockIndex);
      __sb.Append(",RemainCnt: ");
      __sb.Append(RemainCnt);
      __sb.Append(",LvUpResult: ");
      __sb.Append(LvUpResult == null ? "<null>" : LvUpResult.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
