/*
 * Bundles two replays and two user summaries as struct fields 1 to 4: MyReplay, OppReplay, MyInfo
 * and OppInfo. Each setter marks its field in __isset; Write sends a field only when it is marked
 * and non-null, in ascending ID order, and each nested object writes itself. Read loops over
 * incoming fields until the stop marker, builds a fresh nested object for each recognised struct
 * field and lets it read its own bytes. Any field may be absent, so callers should expect null for
 * any of the four properties.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class RspGCReplay : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _myReplay;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _oppReplay;
    private GCUserBasic _myInfo;
    private GCUserBasic _oppInfo;

    /// <summary>
    /// Assigning null through a property still marks the field; Write's null check is what keeps
    /// such a field off the wire.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool myReplay;
      public bool oppReplay;
      public bool myInfo;
      public bool oppInfo;
    }

    public RspGCReplay() {
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData MyReplay
    {
      get
      {
        return _myReplay;
      }
      set
      {
        __isset.myReplay = true;
        this._myReplay = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData OppReplay
    {
      get
      {
        return _oppReplay;
      }
      set
      {
        __isset.oppReplay = true;
        this._oppReplay = value;
      }
    }

    public GCUserBasic MyInfo
    {
      get
      {
        return _myInfo;
      }
      set
      {
        __isset.myInfo = true;
        this._myInfo = value;
      }
    }

    public GCUserBasic OppInfo
    {
      get
      {
        return _oppInfo;
      }
      set
      {
        __isset.oppInfo = true;
        this._oppInfo = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Each pass reads one field header; order on the wire is free, and a repeated ID replaces
      // the earlier object. Properties not present in the stream keep whatever value they had
      // before Read.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The field's type must be Struct before a new CarReplayData is created; otherwise its
            // bytes are skipped and MyReplay is left unchanged. Cases 2 to 4 follow the same rule.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              MyReplay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              MyReplay.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              OppReplay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              OppReplay.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              MyInfo = new GCUserBasic();
              MyInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              OppInfo = new GCUserBasic();
              OppInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped by type, so extra fields do not break reading.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGCReplay");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, with name, type and ID overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (MyReplay != null && __isset.myReplay) {
        field.Name = "myReplay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        MyReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OppReplay != null && __isset.oppReplay) {
        field.Name = "oppReplay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        OppReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MyInfo != null && __isset.myInfo) {
        field.Name = "myInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        MyInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OppInfo != null && __isset.oppInfo) {
        field.Name = "oppInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        OppInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGCReplay(");
      __sb.Append("MyReplay: ");
      // Null nested objects print as <null>; others use their own ToString.
      __sb.Append(MyReplay== null ? "<null>" : MyReplay.ToString());
      __sb.Append(",OppReplay: ");
      __sb.Append(OppReplay== null ? "<null>" : OppReplay.ToString());
      __sb.Append(",MyInfo: ");
      __sb.Append(MyInfo== null ? "<null>" : MyInfo.ToString());
      __sb.Append(",OppInfo: ");
      __sb.Append(OppInfo== null ? "<null>" : OppInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
