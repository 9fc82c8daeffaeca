/*
 * Holds two 32-bit integers and a flag and moves them across a Thrift protocol as field IDs 1 to
 * 3. Each property setter records presence in __isset. Read assigns through those setters, so a
 * decoded object remembers which fields arrived. Write emits only the flagged fields, so a field
 * never assigned is left out of the output rather than written as 0 or false. ToString prints all
 * three regardless.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class NPCEntry : Thrift.Protocol.TBase
  {
    private int _npcIndex;
    private int _raceIndex;
    private bool _completeAll;

    /// <summary>
    /// Presence flags, one per field; a field whose flag is false is not written. Isset is a struct
    /// held in a public field, so flags must be changed through obj.__isset directly, since
    /// changing a copied-out value leaves the object untouched.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool npcIndex;
      public bool raceIndex;
      public bool completeAll;
    }

    public NPCEntry() {
    }

    public int NpcIndex
    {
      get
      {
        return _npcIndex;
      }
      set
      {
        // Presence is marked even for a value equal to the default, so NpcIndex = 0 is still
        // written, unlike a field never assigned.
        __isset.npcIndex = true;
        this._npcIndex = value;
      }
    }

    public int RaceIndex
    {
      get
      {
        return _raceIndex;
      }
      set
      {
        __isset.raceIndex = true;
        this._raceIndex = value;
      }
    }

    public bool CompleteAll
    {
      get
      {
        return _completeAll;
      }
      set
      {
        __isset.completeAll = true;
        this._completeAll = value;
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
          // Field 1 is taken only when tagged I32; any other type is skipped and NpcIndex stays
          // unset. If the ID appears twice, the later value wins.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NpcIndex = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RaceIndex = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              CompleteAll = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NPCEntry");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // One TField instance is reused for all three fields, so its name, type and ID are each
      // reassigned before every WriteFieldBegin.
      if (__isset.npcIndex) {
        field.Name = "npcIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NpcIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceIndex) {
        field.Name = "raceIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.completeAll) {
        field.Name = "completeAll";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CompleteAll);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("NPCEntry(");
      __sb.Append("NpcIndex: ");
      __sb.Append(NpcIndex);
      __sb.Append(",RaceIndex: ");
      __sb.Append(RaceIndex);
      __sb.Append(",CompleteAll: ");
      __sb.Append(CompleteAll);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
