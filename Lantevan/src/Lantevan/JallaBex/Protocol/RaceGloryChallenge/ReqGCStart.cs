/*
 * Carries the request fields as Thrift fields 1 to 6: an opponent user ID, the opponent's replay
 * data, a tier, an award pair, a revenge UUID and a set of tool types. Nested structs parse and
 * write themselves through the shared protocol object. The tool set travels as a Thrift set of I32
 * values and is converted to and from the ToolType enum element by element. As in the other
 * structs, setters flag fields, and Write emits flagged fields whose reference values are
 * non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class ReqGCStart : Thrift.Protocol.TBase
  {
    private int _oppUserId;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _oppReplayData;
    private int _tier;
    private GCAwardPair _awardPair;
    private string _revengeUUID;
    /// <summary>
    /// The tools are held as a set, so a tool added twice is stored once and the written count
    /// matches the number of distinct tools.
    /// </summary>
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _tools;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool oppUserId;
      public bool oppReplayData;
      public bool tier;
      public bool awardPair;
      public bool revengeUUID;
      public bool tools;
    }

    public ReqGCStart() {
    }

    public int OppUserId
    {
      get
      {
        return _oppUserId;
      }
      set
      {
        __isset.oppUserId = true;
        this._oppUserId = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData OppReplayData
    {
      get
      {
        return _oppReplayData;
      }
      set
      {
        __isset.oppReplayData = true;
        this._oppReplayData = value;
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

    public GCAwardPair AwardPair
    {
      get
      {
        return _awardPair;
      }
      set
      {
        __isset.awardPair = true;
        this._awardPair = value;
      }
    }

    public string RevengeUUID
    {
      get
      {
        return _revengeUUID;
      }
      set
      {
        __isset.revengeUUID = true;
        this._revengeUUID = value;
      }
    }

    public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> Tools
    {
      get
      {
        return _tools;
      }
      set
      {
        __isset.tools = true;
        this._tools = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppUserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new replay object replaces any earlier one, and its own Read then consumes the
              // nested struct's fields.
              OppReplayData = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              OppReplayData.Read(iprot);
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AwardPair = new GCAwardPair();
              AwardPair.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              RevengeUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // Each read starts from an empty set, so tools from an earlier Read or an
                // assignment are replaced, not merged.
                Tools = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
                Thrift.Protocol.TSet _set1 = iprot.ReadSetBegin();
                // The loop count comes from the set header. With a count of 0, the set ends up
                // empty but is still flagged as set.
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  Lantevan.JallaBex.Protocol.Common.ToolType _elem3;
                  // Casting an int to an enum does not check the value, so numbers not defined in
                  // ToolType are kept as they arrive.
                  _elem3 = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
                  Tools.Add(_elem3);
                }
                // ReadSetEnd must follow the elements so the protocol closes the set before
                // ReadFieldEnd runs.
                iprot.ReadSetEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGCStart");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.oppUserId) {
        field.Name = "oppUserId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppUserId);
        oprot.WriteFieldEnd();
      }
      // The replay data is written only when it is both flagged and non-null.
      if (OppReplayData != null && __isset.oppReplayData) {
        field.Name = "oppReplayData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        OppReplayData.Write(oprot);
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
      if (AwardPair != null && __isset.awardPair) {
        field.Name = "awardPair";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        AwardPair.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RevengeUUID != null && __isset.revengeUUID) {
        field.Name = "revengeUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RevengeUUID);
        oprot.WriteFieldEnd();
      }
      // A null set is left out entirely. An empty, non-null set is still written, with a count of
      // 0.
      if (Tools != null && __isset.tools) {
        field.Name = "tools";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the set's current count. This matches the I32
          // check and count loop in Read.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, Tools.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.ToolType _iter4 in Tools)
          {
            // Each enum value is written as its underlying int. Read casts it back the same way.
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGCStart(");
      __sb.Append("OppUserId: ");
      __sb.Append(OppUserId);
      __sb.Append(",OppReplayData: ");
      __sb.Append(OppReplayData== null ? "<null>" : OppReplayData.ToString());
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",AwardPair: ");
      __sb.Append(AwardPair== null ? "<null>" : AwardPair.ToString());
      __sb.Append(",RevengeUUID: ");
      __sb.Append(RevengeUUID);
      __sb.Append(",Tools: ");
      // Tools is appended as an object, so its own ToString decides the text, and a null set adds
      // nothing.
      __sb.Append(Tools);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
