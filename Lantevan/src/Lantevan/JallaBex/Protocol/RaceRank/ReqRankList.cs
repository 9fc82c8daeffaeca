/*
 * Carries a rank list request over Thrift: a racing UUID string under field ID 1, and two ints,
 * start and end, under IDs 2 and 3. Setters mark the __isset flags that Write uses to pick which
 * fields to send. Read fills the properties back through the same setters. The class never
 * compares Start with End, so whatever ints are assigned are sent unchanged.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class ReqRankList : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    private int _start;
    private int _end;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool start;
      public bool end;
    }

    public ReqRankList() {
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

    public int Start
    {
      get
      {
        return _start;
      }
      set
      {
        __isset.start = true;
        this._start = value;
      }
    }

    public int End
    {
      get
      {
        return _end;
      }
      set
      {
        __isset.end = true;
        this._end = value;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Start and End are read independently. A message carrying only field 3 sets End and
            // its flag, while Start keeps its previous value.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Start = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              End = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqRankList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null RacingUUID is left out even when its flag is set, so WriteString is never reached
      // with null.
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      // For example, assigning Start = 0 and End = 19 writes fields 2 and 3 with those values.
      // Start is sent even though it equals the int default, because the flag rather than the
      // value decides.
      if (__isset.start) {
        field.Name = "start";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Start);
        oprot.WriteFieldEnd();
      }
      if (__isset.end) {
        field.Name = "end";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(End);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset Start and End print as 0, the same as an explicit 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqRankList(");
      __sb.Append("RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",Start: ");
      __sb.Append(Start);
      __sb.Append(",End: ");
      __sb.Append(End);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
