/*
 * Carries a numeric result code, an optional list of FriendInfo entries and an optional single
 * FriendInfo. They are encoded as a Thrift struct with an integer at field 1, a list at field 2
 * and a nested struct at field 3. Setters flag each field in __isset. Write requires the flag and,
 * for the list and the struct, a non-null reference. Read decodes through the setters, so the
 * flags reflect what was received.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseFriend : Thrift.Protocol.TBase
  {
    private int _retCode;
    private System.Collections.Generic.List<FriendInfo> _friendList;
    private FriendInfo _friendInfo;

    /// <summary>
    /// Presence flags. RetCode defaults to 0, so its flag separates an omitted code from an
    /// explicit 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool retCode;
      public bool friendList;
      public bool friendInfo;
    }

    public ResponseFriend() {
    }

    public int RetCode
    {
      get
      {
        return _retCode;
      }
      set
      {
        __isset.retCode = true;
        this._retCode = value;
      }
    }

    public System.Collections.Generic.List<FriendInfo> FriendList
    {
      get
      {
        return _friendList;
      }
      set
      {
        __isset.friendList = true;
        this._friendList = value;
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
              RetCode = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The list is allocated only when field 2 arrives, so FriendList stays as it was
                // (null on a new instance) if the sender omitted it. A header count of 0 yields an
                // empty, non-null list.
                FriendList = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Runs exactly the number of times given by the list header, reading each element
                // as a nested FriendInfo in turn.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  FriendInfo _elem3;
                  _elem3 = new FriendInfo();
                  _elem3.Read(iprot);
                  FriendList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseFriend");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.retCode) {
        field.Name = "retCode";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RetCode);
        oprot.WriteFieldEnd();
      }
      if (FriendList != null && __isset.friendList) {
        field.Name = "friendList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and the current Count, so the list must not change
          // during the write. Every entry must be non-null, because each one writes itself. For
          // example, three friends produce a header of (Struct, 3) followed by three nested
          // structs.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FriendList.Count));
          foreach (FriendInfo _iter4 in FriendList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FriendInfo != null && __isset.friendInfo) {
        field.Name = "friendInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        FriendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseFriend(");
      __sb.Append("RetCode: ");
      __sb.Append(RetCode);
      __sb.Append(",FriendList: ");
      __sb.Append(FriendList);
      __sb.Append(",FriendInfo: ");
      // The nested FriendInfo is printed through its own ToString, or as <null> when absent.
      __sb.Append(FriendInfo== null ? "<null>" : FriendInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
