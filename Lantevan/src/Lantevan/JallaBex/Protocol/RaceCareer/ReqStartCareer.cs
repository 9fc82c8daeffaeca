/*
 * Request pairing a user id with an NPC index, both sent as I32, and converting it to and from
 * Thrift. Setters flag fields, Write emits the flagged ones under IDs 1 and 2, and Read routes
 * matching fields back through the setters while skipping unknown IDs or wrong types.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer {

  [System.Serializable]
  public class ReqStartCareer : Thrift.Protocol.TBase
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
    /// Setting NPCIndex to 0 still flags it and sends 0, which a reader sees as different from the
    /// field being absent.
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
        // Dispatch is by numeric ID, not by name, so the IDs here must match those used in Write.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqStartCareer");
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
      // Ends the struct so that the reader's loop stops.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqStartCareer(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",NPCIndex: ");
      __sb.Append(NPCIndex);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
