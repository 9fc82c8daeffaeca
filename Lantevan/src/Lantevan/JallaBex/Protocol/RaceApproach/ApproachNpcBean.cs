/*
 * Describes one entry of an approach list as Thrift fields 1 to 5: an avatar ID, a name, a tier, a
 * remaining count and a nested CarReplayData replay. Read walks the incoming fields until the Stop
 * marker and stores each recognised one through its property, which also raises the matching
 * __isset flag. Write then emits the flagged fields in ID order. ApproachDetail creates one of
 * these per list element and calls its Read or Write in the middle of its own stream, so each call
 * here consumes or produces exactly one struct including its Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ApproachNpcBean : Thrift.Protocol.TBase
  {
    private int _NPCAvatarID;
    private string _NPCName;
    private int _tier;
    private int _remainCnt;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _replay;

    /// <summary>
    /// Flags read by Write. All start false on a new object, so a freshly constructed bean writes
    /// nothing but the Stop marker until properties are assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool NPCAvatarID;
      public bool NPCName;
      public bool tier;
      public bool remainCnt;
      public bool replay;
    }

    public ApproachNpcBean() {
    }

    public int NPCAvatarID
    {
      get
      {
        return _NPCAvatarID;
      }
      set
      {
        // Assigning any value, including 0, marks the field as present, so a zero ID set on
        // purpose is still sent.
        __isset.NPCAvatarID = true;
        this._NPCAvatarID = value;
      }
    }

    public string NPCName
    {
      get
      {
        return _NPCName;
      }
      set
      {
        __isset.NPCName = true;
        this._NPCName = value;
      }
    }

    public int Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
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

    public Lantevan.Jallabex.Protocol.Race.CarReplayData Replay
    {
      get
      {
        return _replay;
      }
      set
      {
        __isset.replay = true;
        this._replay = value;
      }
    }

    /// <summary>
    /// Wrong-type fields are skipped rather than rejected, leaving the property and its flag as
    /// they were. For example, an ID 3 field arriving as a string leaves Tier at 0 with
    /// __isset.tier false.
    /// </summary>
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
              NPCAvatarID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              NPCName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Tier = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The replay object is assigned before its own Read runs, so the property and flag
              // are already set when the nested struct is being decoded.
              Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              Replay.Read(iprot);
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

    /// <summary>
    /// Integer fields are guarded only by their flag. NPCName and Replay additionally require a
    /// non-null value, so a name set to null is omitted even though its flag is true.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApproachNpcBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.NPCAvatarID) {
        field.Name = "NPCAvatarID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NPCAvatarID);
        oprot.WriteFieldEnd();
      }
      if (NPCName != null && __isset.NPCName) {
        field.Name = "NPCName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NPCName);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainCnt) {
        field.Name = "remainCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainCnt);
        oprot.WriteFieldEnd();
      }
      if (Replay != null && __isset.replay) {
        field.Name = "replay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The nested replay writes its own struct begin, fields and Stop between this field's
        // begin and end markers.
        Replay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ApproachNpcBean(");
      __sb.Append("NPCAvatarID: ");
      __sb.Append(NPCAvatarID);
      __sb.Append(",NPCName: ");
      __sb.Append(NPCName);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",RemainCnt: ");
      __sb.Append(RemainCnt);
      __sb.Append(",Replay: ");
      // Replay is printed as <null> when missing. NPCName relies on StringBuilder.Append, which
      // appends nothing for a null string.
      __sb.Append(Replay== null ? "<null>" : Replay.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
