/*
 * Encodes a reply to a friend request: an integer user id (field 1) and a boolean approval (field
 * 2). Setters mark fields present, Write sends only marked ones, and Read reassigns through the
 * setters, so an approval that was never sent reads back as unset rather than as an explicit
 * false.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestApproveFriend : Thrift.Protocol.TBase
  {
    private int _userId;
    private bool _approve;

    /// <summary>
    /// Needed because Approve defaults to false: without the approve flag, a caller could not tell
    /// a refusal from a message that never carried the field.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool approve;
    }

    public RequestApproveFriend() {
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public bool Approve
    {
      get
      {
        return _approve;
      }
      set
      {
        __isset.approve = true;
        this._approve = value;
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
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Only a Bool-typed field 2 is accepted; e.g. an I32 with id 2 is skipped and Approve
            // stays unset.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Approve = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestApproveFriend");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // When unset, no field 2 is sent at all, so a receiver built from this class sees
      // __isset.approve as false.
      if (__isset.approve) {
        field.Name = "approve";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Approve);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestApproveFriend(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Approve: ");
      // Prints False both for an explicit refusal and for an unset field; check __isset to tell
      // them apart.
      __sb.Append(Approve);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
