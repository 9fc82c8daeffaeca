/*
 * Two-field request holding a user id and an NPC index, encoded to and decoded from Thrift. Each
 * setter flags its field, and Write emits only flagged fields, as I32 values with IDs 1 and 2.
 * Read accepts those two IDs when they are typed I32 and skips everything else until the Stop
 * marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqCareerAdvertiseComplete : Thrift.Protocol.TBase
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


    /// <summary>
    /// Flags stay false until the matching property is set, so a freshly built request writes an
    /// empty struct made of just the Stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool NPCIndex;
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
        // A field with the right ID but the wrong wire type is skipped, leaving the property and
        // its flag as they were; for example, NPCIndex sent as I16 is dropped.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              NPCIndex = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCareerAdvertiseComplete");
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
      if (__isset.NPCIndex) {
        field.Name = "NPCIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NPCIndex);
        oprot.WriteFieldEnd();
      }
      // Stop marks the end of the struct for the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values even when unset, so an unassigned field shows as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqCareerAdvertiseComplete(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",NPCIndex: ");
      __sb.Append(NPCIndex);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
