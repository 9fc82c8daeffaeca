/*
 * Request with a user id, a one-byte tier, a user score and an optional nested NPCCar, serialized
 * through Thrift. Every setter flags its field in __isset. Write emits the flagged fields in ID
 * order 1 to 4, and for the NPCCar it also requires a non-null reference. Read loops to the Stop
 * marker, dispatching by ID and checking each wire type, and hands the NPCCar body to that type's
 * own Read, so the nested struct's contents follow its own rules.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqInitRandomRace : Thrift.Protocol.TBase
  {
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

    private byte _tier;

    public byte Tier {
      get {
        return _tier;
      }
      set {
        __isset.tier = true;
        this._tier = value;
      }
    }

    private int _userScore;

    public int UserScore {
      get {
        return _userScore;
      }
      set {
        __isset.userScore = true;
        this._userScore = value;
      }
    }

    /// <summary>
    /// Nested struct on field 4; assigning null raises the flag, but Write then skips the field.
    /// </summary>
    private NPCCar _npcData;

    public NPCCar NpcData {
      get {
        return _npcData;
      }
      set {
        __isset.npcData = true;
        this._npcData = value;
      }
    }


    /// <summary>
    /// Flags only ever become true, through the setters, so reusing one instance for a second
    /// message carries over fields set for the earlier one.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool tier;
      public bool userScore;
      public bool npcData;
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
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new NPCCar replaces any previous one on each occurrence of field 4, so the last
              // copy in the stream wins.
              NpcData = new NPCCar();
              NpcData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so input carrying extra fields still decodes.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqInitRandomRace");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.userScore) {
        field.Name = "userScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserScore);
        oprot.WriteFieldEnd();
      }
      // The null check guards the call to NpcData.Write, which would otherwise run on a null
      // reference.
      if (NpcData != null && __isset.npcData) {
        field.Name = "npcData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        NpcData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqInitRandomRace(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",UserScore: ");
      __sb.Append(UserScore);
      __sb.Append(",NpcData: ");
      // The nested struct prints through its own ToString, or as <null> when absent.
      __sb.Append(NpcData== null ? "<null>" : NpcData.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
