/*
 * Carries an opponent ID, a tier and a racing UUID as Thrift fields 1 to 3. The setters flag each
 * field, Write emits the flagged ones (the UUID only if it is also non-null), and Read assigns
 * them only when the wire type matches.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class ReqGCRevenge : Thrift.Protocol.TBase
  {
    private int _oppId;
    /// <summary>
    /// Here the tier is a single byte, while ReqGCSearchOpp and ReqGCStart carry it as I32. A tier
    /// that arrives as I32 therefore fails the type check and is skipped.
    /// </summary>
    private byte _tier;
    private string _racingUUID;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool oppId;
      public bool tier;
      public bool racingUUID;
    }

    public ReqGCRevenge() {
    }

    public int OppId
    {
      get
      {
        return _oppId;
      }
      set
      {
        __isset.oppId = true;
        this._oppId = value;
      }
    }

    public byte Tier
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

    public string RacingUUID
    {
      get
      {
        return _racingUUID;
      }
      set
      {
        __isset.racingUUID = true;
        this._racingUUID = value;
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
              OppId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Only a Byte-typed field 2 is accepted. Any other type leaves Tier unchanged.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGCRevenge");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields depend on the flag alone. OppId = 0, once assigned, still writes field 1
      // with 0.
      if (__isset.oppId) {
        field.Name = "oppId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppId);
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
      // The UUID is left out when it is null, even if it is flagged.
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGCRevenge(");
      __sb.Append("OppId: ");
      // ToString prints the current values whether or not they are flagged, so an unset OppId
      // shows as 0.
      __sb.Append(OppId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
