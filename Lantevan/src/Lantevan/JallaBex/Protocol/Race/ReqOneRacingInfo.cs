/*
 * Holds a request made of a user id, a racing-info id and a vs3 flag, and moves it to and from a
 * Thrift protocol stream. Each property setter marks its field in __isset. Write sends only the
 * marked fields. Read assigns through the same setters, so an instance read from a stream writes
 * back exactly the known fields it received. ToString shows all three values whether set or not.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class ReqOneRacingInfo : Thrift.Protocol.TBase
  {
    /// <summary>
    /// One flag per field. A flag becomes true only through its setter, and the class never clears
    /// it, so assigning 0 or false still counts as set.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool racingInfoID;
      public bool vs3;
    }

    private int _userId;
    private int _racingInfoID;
    private bool _vs3;
    /// <summary>
    /// This field is public, so callers can change a flag directly. That alters what Write sends
    /// without touching the stored value.
    /// </summary>
    public ReqOneRacingInfo.Isset __isset;
    
    public ReqOneRacingInfo() {
    }
    
    public int UserId {
      get {
        return _userId;
      }
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }
    
    public int RacingInfoID {
      get {
        return _racingInfoID;
      }
      set {
        __isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }
    
    public bool Vs3 {
      get {
        return _vs3;
      }
      set {
        __isset.vs3 = true;
        this._vs3 = value;
      }
    }
    
    /// <summary>
    /// Loops over field headers until the Stop marker. Ids 1 to 3 are stored only when they carry
    /// the expected wire type. An unknown id or a mismatched type is skipped, which keeps the
    /// stream aligned, and the property keeps its earlier value. Nothing is reset first, so a
    /// reused instance keeps values missing from the new message.
    /// </summary>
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              RacingInfoID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Vs3 = iprot.ReadBool();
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
    
    /// <summary>
    /// One TField is reused, so each block sets name, type and id before WriteFieldBegin. For
    /// example, setting only UserId = 0 yields field 1 with value 0, then Stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqOneRacingInfo");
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
      if (__isset.racingInfoID) {
        field.Name = "racingInfoID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RacingInfoID);
        oprot.WriteFieldEnd();
      }
      if (__isset.vs3) {
        field.Name = "vs3";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Vs3);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, with only UserId = 7 set, this gives "ReqOneRacingInfo(UserId: 7,RacingInfoID:
    /// 0,Vs3: False)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqOneRacingInfo(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",RacingInfoID: ");
      __sb.Append(RacingInfoID);
      __sb.Append(",Vs3: ");
      __sb.Append(Vs3);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
