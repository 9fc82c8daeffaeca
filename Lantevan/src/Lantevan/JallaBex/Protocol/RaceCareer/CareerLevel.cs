/*
 * Pairs a CareerNPC and a CareerRaceDetail with a remaining count, encoded as a Thrift struct with
 * field IDs 1 to 3. The two nested values are read and written by their own Read and Write on the
 * same protocol, inside this struct's field frames. Setters raise flags in __isset. Write checks
 * those flags together with a null test for the nested values, and writes RemainCnt whenever its
 * flag is up, zero included.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class CareerLevel : Thrift.Protocol.TBase
  {
    private CareerNPC _npc;
    private CareerRaceDetail _race;
    private int _remainCnt;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool npc;
      public bool race;
      public bool remainCnt;
    }

    public CareerLevel() {
    }

    public CareerNPC Npc
    {
      get
      {
        return _npc;
      }
      set
      {
        __isset.npc = true;
        this._npc = value;
      }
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new CareerNPC is made for each occurrence of field 1, so a repeated field
              // replaces the earlier object instead of merging into it.
              Npc = new CareerNPC();
              Npc.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // The type must be Struct. Any other wire type for ID 2 is skipped, leaving Race and
            // its flag as they were.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Race = new CareerRaceDetail();
              Race.Read(iprot);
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
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CareerLevel");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The nested value is written between this field's begin and end, so a reader sees it as the
      // single struct-typed field 1.
      if (Npc != null && __isset.npc) {
        field.Name = "npc";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Npc.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Race != null && __isset.race) {
        field.Name = "race";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Race.Write(oprot);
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CareerLevel(");
      __sb.Append("Npc: ");
      // Nested values print as <null> when unset; otherwise their own ToString is inlined here.
      __sb.Append(Npc== null ? "<null>" : Npc.ToString());
      __sb.Append(",Race: ");
      __sb.Append(Race== null ? "<null>" : Race.ToString());
      __sb.Append(",RemainCnt: ");
      __sb.Append(RemainCnt);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
