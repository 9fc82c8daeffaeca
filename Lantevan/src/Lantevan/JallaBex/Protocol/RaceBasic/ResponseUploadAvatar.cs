/*
 * Carries one optional 32-bit integer, CurrentGold, and converts it to and from a Thrift protocol
 * stream. Setting the property also raises its flag in __isset. Write emits field 1 only when that
 * flag is up, so an assigned 0 is sent and a never-assigned value is not.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseUploadAvatar : Thrift.Protocol.TBase
  {
    private int _currentGold;

    /// <summary>
    /// Per-field presence flags. Read sets them through the property setter, and nothing in this
    /// class clears them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
    }

    public ResponseUploadAvatar() {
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
              // Going through the setter marks the field present, so a later Write sends back what
              // was read.
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped rather than rejected, so a stream with extra fields
          // still parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseUploadAvatar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseUploadAvatar(");
      __sb.Append("CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
