/*
 * Carries six optional fields over a Thrift protocol: a remaining count, a LeagueAward struct, a
 * RandomNPC struct, an NPC age, a description string and an NPCCar struct. Each setter raises its
 * flag in __isset. Read walks the field headers until the stop marker, assigning through the
 * setters when both ID and wire type match and skipping everything else. Write emits fields 1 to 6
 * in ID order, guarding the integers by flag alone and the string and structs by flag plus a null
 * check. Nested structs decode and encode themselves inside this struct's framing.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class RspInitRandomRace : Thrift.Protocol.TBase
  {
    private int _remainCnt;
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;
    private RandomNPC _npc;
    private int _npcAge;
    private string _npcDescription;
    private NPCCar _npcCar;

    /// <summary>
    /// The six flags are independent, so any subset of fields can be present, and nothing here
    /// requires a particular field.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool remainCnt;
      public bool award;
      public bool npc;
      public bool npcAge;
      public bool npcDescription;
      public bool npcCar;
    }

    public RspInitRandomRace() {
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

    public Lantevan.JallaBex.Protocol.Common.LeagueAward Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    public RandomNPC Npc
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

    public int NpcAge
    {
      get
      {
        return _npcAge;
      }
      set
      {
        __isset.npcAge = true;
        this._npcAge = value;
      }
    }

    public string NpcDescription
    {
      get
      {
        return _npcDescription;
      }
      set
      {
        __isset.npcDescription = true;
        this._npcDescription = value;
      }
    }

    public NPCCar NpcCar
    {
      get
      {
        return _npcCar;
      }
      set
      {
        __isset.npcCar = true;
        this._npcCar = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Field order on the wire does not matter, since each header's ID picks the case; a stream
        // with npcCar before remainCnt decodes the same.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Read does not reset fields first, so on a reused instance an Npc decoded earlier
              // survives if this input omits field 3.
              Npc = new RandomNPC();
              Npc.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NpcAge = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              // If a peer sends field 5 with a type other than String, it is skipped and
              // NpcDescription keeps its prior value or stays null.
              NpcDescription = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each occurrence of field 6 gets a fresh NPCCar, so a repeated field replaces the
              // car instead of merging into it.
              NpcCar = new NPCCar();
              NpcCar.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Skip consumes the value according to its wire type, including nested structs and
            // containers, so the next header is read from the right place.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspInitRandomRace");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.remainCnt) {
        field.Name = "remainCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainCnt);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Npc != null && __isset.npc) {
        field.Name = "npc";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Npc.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // NpcAge has no null check because it is a value type, so an explicitly set 0 is written
      // like any other age.
      if (__isset.npcAge) {
        field.Name = "npcAge";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NpcAge);
        oprot.WriteFieldEnd();
      }
      // An empty description is a non-null string and is written; only null is left out.
      if (NpcDescription != null && __isset.npcDescription) {
        field.Name = "npcDescription";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NpcDescription);
        oprot.WriteFieldEnd();
      }
      if (NpcCar != null && __isset.npcCar) {
        field.Name = "npcCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        NpcCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspInitRandomRace(");
      __sb.Append("RemainCnt: ");
      __sb.Append(RemainCnt);
      __sb.Append(",Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",Npc: ");
      __sb.Append(Npc== null ? "<null>" : Npc.ToString());
      __sb.Append(",NpcAge: ");
      __sb.Append(NpcAge);
      __sb.Append(",NpcDescription: ");
      // StringBuilder.Append with a null string appends nothing, so an absent description shows as
      // an empty value rather than as <null> like the struct fields.
      __sb.Append(NpcDescription);
      __sb.Append(",NpcCar: ");
      __sb.Append(NpcCar== null ? "<null>" : NpcCar.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
