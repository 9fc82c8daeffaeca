/*
 * Holds a response with two 32-bit totals and an optional nested UserLadderUpAward, and moves it
 * across a Thrift protocol. Each property setter records in __isset that the value was assigned.
 * Read assigns through those setters, and Write uses the flags to decide which fields to emit, so
 * only assigned fields reach the wire. ToString prints all three members regardless of the flags.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCollectLadderLvupAward : Thrift.Protocol.TBase
  {
    private int _totalGold;
    private int _totalCash;
    private UserLadderUpAward _userLadderAwardData;

    /// <summary>
    /// Presence flags, one per field. They start false and become true only through a setter;
    /// nothing in this class sets them back to false.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool totalGold;
      public bool totalCash;
      public bool userLadderAwardData;
    }

    public RspCollectLadderLvupAward() {
    }

    public int totalGold
    {
      get
      {
        return _totalGold;
      }
      set
      {
        __isset.totalGold = true;
        this._totalGold = value;
      }
    }

    public int totalCash
    {
      get
      {
        return _totalCash;
      }
      set
      {
        __isset.totalCash = true;
        this._totalCash = value;
      }
    }

    public UserLadderUpAward userLadderAwardData
    {
      get
      {
        return _userLadderAwardData;
      }
      set
      {
        __isset.userLadderAwardData = true;
        this._userLadderAwardData = value;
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
        // Field IDs 1 to 3 map to the members. A field whose ID matches but whose wire type
        // differs is skipped, leaving its flag and value unchanged. A repeated ID overwrites the
        // earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              totalGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              totalCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh instance is built for each occurrence and then filled from the stream, so
              // a previously held award object is replaced rather than merged.
              userLadderAwardData = new UserLadderUpAward();
              userLadderAwardData.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCollectLadderLvupAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An int field is written only when its flag is set, so a never-assigned total is omitted
      // rather than sent as 0.
      if (__isset.totalGold) {
        field.Name = "totalGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(totalGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalCash) {
        field.Name = "totalCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(totalCash);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: assigning null through the setter still sets the flag, and this
      // check skips the field instead of calling Write on null.
      if (userLadderAwardData != null && __isset.userLadderAwardData) {
        field.Name = "userLadderAwardData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        userLadderAwardData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCollectLadderLvupAward(");
      __sb.Append("totalGold: ");
      // Unset totals print as 0 here, since ToString ignores the presence flags.
      __sb.Append(totalGold);
      __sb.Append(",totalCash: ");
      __sb.Append(totalCash);
      __sb.Append(",userLadderAwardData: ");
      __sb.Append(userLadderAwardData== null ? "<null>" : userLadderAwardData.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
