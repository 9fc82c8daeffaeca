/*
 * Converts a request carrying one nested VipToolInfo struct to and from the Thrift wire format.
 * The setter marks the field present. Write hands the nested value's encoding to VipToolInfo.Write
 * between the field begin and end markers, and Read builds a fresh VipToolInfo and lets its own
 * Read consume the nested struct.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqPurchaseVipTool : Thrift.Protocol.TBase
  {
    private Lantevan.Jallabex.Protocol.GameData.VipToolInfo _vipToolInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool vipToolInfo;
    }

    public ReqPurchaseVipTool() {
    }

    /// <summary>
    /// Holds a reference to the nested object, so changing that object after assignment changes
    /// what Write later sends.
    /// </summary>
    public Lantevan.Jallabex.Protocol.GameData.VipToolInfo VipToolInfo
    {
      get
      {
        return _vipToolInfo;
      }
      set
      {
        __isset.vipToolInfo = true;
        this._vipToolInfo = value;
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
              // A new instance is created on each read, so an object assigned before the read is
              // replaced, not filled in.
              VipToolInfo = new Lantevan.Jallabex.Protocol.GameData.VipToolInfo();
              VipToolInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqPurchaseVipTool");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null VipToolInfo is left out even when flagged, so Write never calls Write on a null
      // reference.
      if (VipToolInfo != null && __isset.vipToolInfo) {
        field.Name = "vipToolInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        VipToolInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqPurchaseVipTool(");
      __sb.Append("VipToolInfo: ");
      // A null value prints as "<null>"; otherwise the nested object's own ToString is used.
      __sb.Append(VipToolInfo== null ? "<null>" : VipToolInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
