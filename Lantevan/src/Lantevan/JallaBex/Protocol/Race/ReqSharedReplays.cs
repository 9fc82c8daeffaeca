/*
 * Holds a request naming a racing type, two user ids and two replay uuid strings, and converts it
 * to and from a Thrift protocol stream. Every setter marks its field in __isset. Write emits
 * marked fields in id order 1 to 5, and the two strings must also be non-null. Read accepts each
 * id only with its expected wire type and stores it through the setters, so a round trip keeps the
 * same set of fields. ToString prints every value, set or not.
 */
namespace Lantevan.Jallabex.Protocol.Race {
  [System.Serializable]
  public class ReqSharedReplays : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The flags turn true only through the setters and are never cleared. Assigning null to a uuid
    /// still marks it, even though Write then leaves it out.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool racingType;
      public bool userId1;
      public bool userId2;
      public bool replayUuid1;
      public bool replayUuid2;
    }

    /// <summary>
    /// Stored as the enum and carried on the wire as a 32-bit integer with field id 1.
    /// </summary>
    private RacingType _racingType;
    private int _userId1;
    private int _userId2;
    private string _replayUuid1;
    private string _replayUuid2;
    public ReqSharedReplays.Isset __isset;
    
    public ReqSharedReplays() {
    }
    
    public RacingType RacingType {
      get {
        return _racingType;
      }
      set {
        __isset.racingType = true;
        this._racingType = value;
      }
    }
    
    public int UserId1 {
      get {
        return _userId1;
      }
      set {
        __isset.userId1 = true;
        this._userId1 = value;
      }
    }
    
    public int UserId2 {
      get {
        return _userId2;
      }
      set {
        __isset.userId2 = true;
        this._userId2 = value;
      }
    }
    
    public string ReplayUuid1 {
      get {
        return _replayUuid1;
      }
      set {
        __isset.replayUuid1 = true;
        this._replayUuid1 = value;
      }
    }
    
    public string ReplayUuid2 {
      get {
        return _replayUuid2;
      }
      set {
        __isset.replayUuid2 = true;
        this._replayUuid2 = value;
      }
    }
    
    /// <summary>
    /// Fields are not cleared before reading. A reused instance keeps any value the new message
    /// does not carry. A field with the right id but the wrong wire type is skipped rather than
    /// rejected.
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
              // An enum cast does not check its value. An integer with no named RacingType member
              // is kept as is and later written back unchanged.
              RacingType = (RacingType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId1 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId2 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // A uuid is taken as any string. Its format and emptiness are not checked here.
            if (field.Type == Thrift.Protocol.TType.String) {
              ReplayUuid1 = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              ReplayUuid2 = iprot.ReadString();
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
    /// The three integer fields depend only on their flags. The strings need both the flag and a
    /// non-null value. For example, ReplayUuid1 = null with UserId1 = 4 sends only field 2.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqSharedReplays");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.racingType) {
        field.Name = "racingType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Converts the enum back to its underlying integer, matching the I32 type that Read
        // expects under id 1.
        oprot.WriteI32((int)RacingType);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId1) {
        field.Name = "userId1";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId1);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId2) {
        field.Name = "userId2";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId2);
        oprot.WriteFieldEnd();
      }
      if (ReplayUuid1 != null && __isset.replayUuid1) {
        field.Name = "replayUuid1";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReplayUuid1);
        oprot.WriteFieldEnd();
      }
      if (ReplayUuid2 != null && __isset.replayUuid2) {
        field.Name = "replayUuid2";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReplayUuid2);
        oprot.WriteFieldEnd();
      }
      // Read stops its loop on this Stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The enum prints its member name, or its number when no member matches. A null uuid appends
    /// nothing, which gives ",ReplayUuid1: ,".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqSharedReplays(");
      __sb.Append("RacingType: ");
      __sb.Append(RacingType);
      __sb.Append(",UserId1: ");
      __sb.Append(UserId1);
      __sb.Append(",UserId2: ");
      __sb.Append(UserId2);
      __sb.Append(",ReplayUuid1: ");
      __sb.Append(ReplayUuid1);
      __sb.Append(",ReplayUuid2: ");
      __sb.Append(ReplayUuid2);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
