/*
 * Carries three optional fields over a Thrift protocol: a LeagueAward struct at field 1, a 32-bit
 * SecondRemain count at field 2 and an NPCCar struct at field 3. Setters raise the presence flags.
 * Read matches each incoming header by ID and wire type and assigns through the setters. Write
 * emits flagged fields in ID order and drops the two structs when they are null.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class RspTasteRaceInit : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;
    private int _secondRemain;
    private NPCCar _npcCar;

    /// <summary>
    /// Each flag is raised by its setter and never lowered within this class, so Write keeps
    /// emitting a field once it has been set.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool award;
      public bool secondRemain;
      public bool npcCar;
    }

    public RspTasteRaceInit() {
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

    public int SecondRemain
    {
      get
      {
        return _secondRemain;
      }
      set
      {
        __isset.secondRemain = true;
        this._secondRemain = value;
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
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh LeagueAward is built before it reads its own nested fields, so a repeated
              // field 1 replaces the earlier award.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // A field 2 with a type other than I32 is skipped, leaving SecondRemain at its prior
              // value and its flag unchanged.
              SecondRemain = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NpcCar = new NPCCar();
              NpcCar.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspTasteRaceInit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // SecondRemain is written whenever flagged, so an explicitly set 0 is sent and the receiving
      // Read raises its own flag for it.
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      // An NpcCar set to null passes the flag test but fails the null test, so field 3 is omitted.
      if (NpcCar != null && __isset.npcCar) {
        field.Name = "npcCar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        NpcCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspTasteRaceInit(");
      __sb.Append("Award: ");
      // Null structs print as <null>, while SecondRemain prints 0 both when it is unset and when
      // it is set to 0.
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",SecondRemain: ");
      __sb.Append(SecondRemain);
      __sb.Append(",NpcCar: ");
      __sb.Append(NpcCar== null ? "<null>" : NpcCar.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
