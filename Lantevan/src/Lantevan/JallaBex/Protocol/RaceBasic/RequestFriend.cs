/*
 * Carries a friend request: a FriendOperation value and a nested FriendInfo struct, serialized
 * through a Thrift protocol. Setters raise the matching __isset flags, and Read decodes fields by
 * ID through them. Write emits the operation when flagged, and the friend info only when it is
 * flagged and non-null. A decoded object written back therefore keeps the same fields present.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestFriend : Thrift.Protocol.TBase
  {
    private FriendOperation _operation;
    private FriendInfo _friendInfo;

    /// <summary>
    /// Presence flags raised by the setters; the friendInfo flag stays up even if null is assigned.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool operation;
      public bool friendInfo;
    }

    public RequestFriend() {
    }

    public FriendOperation Operation
    {
      get
      {
        return _operation;
      }
      set
      {
        __isset.operation = true;
        this._operation = value;
      }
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast without validation, so a number with no named FriendOperation
              // member is still stored.
              Operation = (FriendOperation)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new FriendInfo replaces any previous one before its fields are read, so an
              // earlier instance is not merged.
              FriendInfo = new FriendInfo();
              FriendInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestFriend");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.operation) {
        field.Name = "operation";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Operation);
        oprot.WriteFieldEnd();
      }
      // A flagged null FriendInfo is omitted rather than causing a nested write.
      if (FriendInfo != null && __isset.friendInfo) {
        field.Name = "friendInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        FriendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestFriend(");
      __sb.Append("Operation: ");
      __sb.Append(Operation);
      __sb.Append(",FriendInfo: ");
      // The operation prints its name, or its number when no member matches. A null FriendInfo
      // prints <null>.
      __sb.Append(FriendInfo== null ? "<null>" : FriendInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
