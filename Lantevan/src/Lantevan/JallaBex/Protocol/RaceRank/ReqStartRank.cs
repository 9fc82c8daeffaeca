/*
 * Carries a request made of a string identifier and a set of tool enum values, and converts it to
 * and from a Thrift protocol stream. Each property setter raises its matching flag in __isset.
 * Write checks those flags, plus a null check, to decide which fields to emit. Read assigns
 * through the setters, so a struct that is read and then written again emits only the fields it
 * received. Fields may arrive in any order, and unknown ones are skipped.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class ReqStartRank : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _tools;

    /// <summary>
    /// Presence flags, one per field, public so a caller can clear a flag to stop a field from
    /// being written without touching its value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool tools;
    }

    public ReqStartRank() {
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A fresh set replaces any earlier one, so Read never merges with previous
                // contents; duplicate values in the stream collapse, so elements 3, 3 and 5 leave
                // two entries.
                Tools = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
                Thrift.Protocol.TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  Lantevan.JallaBex.Protocol.Common.ToolType _elem3;
                  // Each element travels as a 32-bit integer and is cast directly to the enum
                  // type, with no lookup.
                  _elem3 = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
                  Tools.Add(_elem3);
                }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqStartRank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (Tools != null && __isset.tools) {
        field.Name = "tools";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The set header declares I32 elements and the current count, which has to match the
          // number of WriteI32 calls that follow.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, Tools.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.ToolType _iter4 in Tools)
          {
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqStartRank(");
      __sb.Append("RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",Tools: ");
      __sb.Append(Tools);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
