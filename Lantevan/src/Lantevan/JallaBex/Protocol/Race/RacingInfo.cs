/*
 * A Thrift struct pairing a RacingInfoHeader as field 1 with a StoreRacingInfo as field 2. Read
 * walks the field stream until the stop marker and builds each nested struct through its property,
 * so the matching __isset flag is raised. Write emits a field only when its flag is set and its
 * value is non-null, then closes with a stop marker. Fields with unknown IDs or unexpected wire
 * types are skipped.
 */
namespace Lantevan.Jallabex.Protocol.Race
{

  [System.Serializable]
  public class RacingInfo : Thrift.Protocol.TBase
  {
    private RacingInfoHeader _configHeader;
    private StoreRacingInfo _storeInfo;

    /// <summary>
    /// Records which properties have been assigned; the setters raise these flags and Write
    /// consults them, so a property that was never assigned is left out of the output.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool configHeader;
      public bool storeInfo;
    }

    public RacingInfo() {
    }

    public RacingInfoHeader ConfigHeader
    {
      get
      {
        return _configHeader;
      }
      set
      {
        __isset.configHeader = true;
        this._configHeader = value;
      }
    }

    public StoreRacingInfo StoreInfo
    {
      get
      {
        return _storeInfo;
      }
      set
      {
        __isset.storeInfo = true;
        this._storeInfo = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning through the property before reading sets __isset.configHeader; if field
              // 1 appears twice, the later struct replaces the earlier one.
              ConfigHeader = new RacingInfoHeader();
              ConfigHeader.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              StoreInfo = new StoreRacingInfo();
              StoreInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RacingInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed because assigning null still raises the flag, and such a field is
      // left out rather than written.
      if (ConfigHeader != null && __isset.configHeader) {
        field.Name = "configHeader";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ConfigHeader.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StoreInfo != null && __isset.storeInfo) {
        field.Name = "storeInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        StoreInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RacingInfo(");
      __sb.Append("ConfigHeader: ");
      // A null nested struct prints as <null> instead of leaving an empty gap.
      __sb.Append(ConfigHeader== null ? "<null>" : ConfigHeader.ToString());
      __sb.Append(",StoreInfo: ");
      __sb.Append(StoreInfo== null ? "<null>" : StoreInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
