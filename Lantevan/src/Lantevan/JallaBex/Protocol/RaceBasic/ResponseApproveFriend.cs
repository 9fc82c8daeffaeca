/*
 * Wraps one nested FriendInfo struct as Thrift field 1. Read creates a new FriendInfo and lets it
 * decode its own fields from the same protocol. Write emits the field header and hands the
 * protocol to FriendInfo.Write, but only when the property is flagged and non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseApproveFriend : Thrift.Protocol.TBase
  {
    private FriendInfo _friendInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool friendInfo;
    }

    public ResponseApproveFriend() {
    }

    public FriendInfo FriendInfo
    {
      get
      {
        return _friendInfo;
      }
      set
      {
        __isset.friendInfo = true;
        this._friendInfo = value;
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
              // A new instance is created for each occurrence, so a previous FriendInfo is
              // replaced, not merged.
              FriendInfo = new FriendInfo();
              FriendInfo.Read(iprot);
            } else { 
              // A field 1 that is not a struct is skipped whole, leaving FriendInfo unset.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseApproveFriend");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Without the null check, a flagged but null FriendInfo would fail when its Write is called.
      if (FriendInfo != null && __isset.friendInfo) {
        field.Name = "friendInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        FriendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseApproveFriend(");
      __sb.Append("FriendInfo: ");
      // Nested structs print through their own ToString, with <null> when they are absent.
      __sb.Append(FriendInfo== null ? "<null>" : FriendInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
