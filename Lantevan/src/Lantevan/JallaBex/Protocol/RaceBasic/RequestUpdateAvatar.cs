/*
 * Carries one optional 32-bit integer, AvatarId, as Thrift field 1. Setting the property marks it
 * present in __isset, and Write emits the field only when that flag is set. Read sets the field
 * through the property whenever a field 1 of type I32 arrives, so a decoded message re-encodes
 * with the same fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestUpdateAvatar : Thrift.Protocol.TBase
  {
    private int _avatarId;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool avatarId;
    }

    public RequestUpdateAvatar() {
    }

    public int AvatarId
    {
      get
      {
        return _avatarId;
      }
      // Marking presence here means that even assigning 0 makes Write send the field.
      set
      {
        __isset.avatarId = true;
        this._avatarId = value;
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
              AvatarId = iprot.ReadI32();
            } else { 
              // A field 1 with another wire type is skipped, leaving AvatarId and its flag
              // unchanged.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpdateAvatar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AvatarId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestUpdateAvatar(");
      __sb.Append("AvatarId: ");
      // Prints the stored value even when the flag is unset, so an absent field shows as 0.
      __sb.Append(AvatarId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
