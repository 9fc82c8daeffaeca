/*
 * Holds a PVPAward, an integer CurrentGold and a StoreAdvertiseInfo as Thrift fields 1, 2 and 3.
 * Setters mark fields in __isset; Write emits marked fields in ID order, skipping struct fields
 * that are null, and leaves nested bytes to each nested object's own Write. Read consumes field
 * headers until the stop marker, assigning by ID when the wire type matches and skipping the field
 * otherwise.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class RspGCSubmitResult : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.PVPAward _pvpAward;
    /// <summary>
    /// Plain int, so an unset value reads as 0; only __isset.currentGold tells it apart from a real
    /// 0.
    /// </summary>
    private int _currentGold;
    private Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo _advertiseInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool pvpAward;
      public bool currentGold;
      public bool advertiseInfo;
    }

    public RspGCSubmitResult() {
    }

    public Lantevan.JallaBex.Protocol.Common.PVPAward PvpAward
    {
      get
      {
        return _pvpAward;
      }
      set
      {
        __isset.pvpAward = true;
        this._pvpAward = value;
      }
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

    public Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo AdvertiseInfo
    {
      get
      {
        return _advertiseInfo;
      }
      set
      {
        __isset.advertiseInfo = true;
        this._advertiseInfo = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // No property is cleared before the loop, so reading into a reused instance keeps old values
      // for fields missing from the stream; a repeated ID replaces the earlier value.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PvpAward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              PvpAward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A field 2 with any type other than I32 is skipped, leaving CurrentGold and its flag
            // untouched.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AdvertiseInfo = new Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo();
              AdvertiseInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unrecognised IDs are skipped by declared type so extra fields do not stop the read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGCSubmitResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A PvpAward set to null still has its flag raised by the setter; this null check keeps it
      // off the wire.
      if (PvpAward != null && __isset.pvpAward) {
        field.Name = "pvpAward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PvpAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (AdvertiseInfo != null && __isset.advertiseInfo) {
        field.Name = "advertiseInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        AdvertiseInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGCSubmitResult(");
      __sb.Append("PvpAward: ");
      __sb.Append(PvpAward== null ? "<null>" : PvpAward.ToString());
      __sb.Append(",CurrentGold: ");
      // Printed even when unset, so 0 may mean either a real zero or no value.
      __sb.Append(CurrentGold);
      __sb.Append(",AdvertiseInfo: ");
      __sb.Append(AdvertiseInfo== null ? "<null>" : AdvertiseInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
