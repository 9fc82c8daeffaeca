/*
 * Carries two values across a Thrift protocol: a string racingUuid as field 1 and an int latterPos
 * as field 2. Each property setter records in __isset that its value was assigned. Write consults
 * those flags to decide which fields go on the wire. Read fills the properties through the same
 * setters, so an instance that has been read writes back the same fields it received.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class PublishRankDown : Thrift.Protocol.TBase
  {
    private string _racingUuid;
    private int _latterPos;

    /// <summary>
    /// Holds one flag per field. The property setter sets a flag to true and this class never
    /// clears it, so a flag stays true even if the value is later set to null or 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool latterPos;
    }

    public PublishRankDown() {
    }

    public string RacingUuid
    {
      get
      {
        return _racingUuid;
      }
      set
      {
        __isset.racingUuid = true;
        this._racingUuid = value;
      }
    }

    public int LatterPos
    {
      get
      {
        return _latterPos;
      }
      set
      {
        __isset.latterPos = true;
        this._latterPos = value;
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
            // If a field's ID matches but its wire type differs, the field is skipped, and the
            // property and its flag stay as they were.
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LatterPos = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishRankDown");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The string needs both checks, because assigning null still sets the flag. A null value is
      // therefore left out rather than passed to WriteString.
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      // An int has no null, so the flag alone decides. A LatterPos of 0 that was set explicitly is
      // written, while an untouched LatterPos, also 0, is not.
      if (__isset.latterPos) {
        field.Name = "latterPos";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LatterPos);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishRankDown(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",LatterPos: ");
      __sb.Append(LatterPos);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
