/*
 * Carries two optional 32-bit integers, CurrentGold and CurrentCash, as Thrift fields 1 and 2,
 * converting them to and from a protocol stream. Each setter flags presence, and Read assigns
 * through the setters as matching fields arrive. Write sends only the flagged fields, before the
 * Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCalibrateSlot : Thrift.Protocol.TBase
  {
    private int _currentGold;
    private int _currentCash;

    /// <summary>
    /// Read never clears these flags, so on a reused instance any fields missing from a stream keep
    /// their earlier values.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
      public bool currentCash;
    }

    public RspCalibrateSlot() {
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public int CurrentCash
    {
      get
      {
        return _currentCash;
      }
      set
      {
        __isset.currentCash = true;
        this._currentCash = value;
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
        // Fields can arrive in either order. If field 2 appears twice, the later value is kept.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their declared type, so the next field header is read at
          // the right place.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCalibrateSlot");
      oprot.WriteStructBegin(struc);
      // The same TField is reused for each emitted field, with Name, Type and ID set fresh before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentCash) {
        field.Name = "currentCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentCash);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCalibrateSlot(");
      __sb.Append("CurrentGold: ");
      // ToString ignores __isset, so an unset balance prints as 0.
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentCash: ");
      __sb.Append(CurrentCash);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
