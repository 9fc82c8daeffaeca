/*
 * Holds a nested FriendInfo and two integers, rank and point, as a Thrift struct with field IDs 1
 * to 3. Property setters flag members in __isset, and Read assigns through those setters, so every
 * field it accepts becomes flagged. Write sends only flagged members, and skips FriendInfo when it
 * is null. FriendInfo's own Read and Write handle the nested bytes.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class UserRankBean : Thrift.Protocol.TBase
  {
    private FriendInfo _friendInfo;
    private int _rank;
    private int _point;

    /// <summary>
    /// Flag names are lower camel case while the properties are Pascal case. Write tests these
    /// flags, not the property values, to decide what to send.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool friendInfo;
      public bool rank;
      public bool point;
    }

    public UserRankBean() {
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

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public int Point
    {
      get
      {
        return _point;
      }
      set
      {
        __isset.point = true;
        this._point = value;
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
              // The property is assigned before the nested Read runs, so the friendInfo flag is
              // set even if that read fails partway.
              FriendInfo = new FriendInfo();
              FriendInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Example: a field with ID 3 but wire type I64 fails the I32 check and is skipped. Point
          // keeps its earlier value and its flag stays unchanged.
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Point = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserRankBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The wire name friendInfo differs from the property name. Read matches fields by ID 1 only,
      // so the name does not affect parsing.
      if (FriendInfo != null && __isset.friendInfo) {
        field.Name = "friendInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        FriendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.point) {
        field.Name = "point";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Point);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserRankBean(");
      __sb.Append("FriendInfo: ");
      // Labels here use the property names, unlike the lower-case names written to the wire.
      __sb.Append(FriendInfo== null ? "<null>" : FriendInfo.ToString());
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",Point: ");
      __sb.Append(Point);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
