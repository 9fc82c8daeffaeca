/*
 * Holds an exit request made of a racing UUID string, a user number and a one-byte position, and
 * reads and writes it as a Thrift struct. The setters mark presence flags. Write emits only
 * flagged fields and drops a null RacingUuid. Read fills in whichever fields arrive with the
 * expected id and wire type until the Stop marker, and skips the rest.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class RequestExitRacing : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Here the racing UUID is id 1 and the user number is id 2, the reverse of the start and
    /// collect requests in this namespace. Read and Write in this class must keep that mapping.
    /// </summary>
    private string _racingUuid;
    private int _userId;
    private byte _pos;
    
    /// <summary>
    /// The setters turn these flags on and Write checks them. Nothing here clears them, even when a
    /// property is assigned null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool userId;
      public bool pos;
    }
    
    public RequestExitRacing() {
    }
    
    public string RacingUuid {
      get {
        return _racingUuid;
      }
      set {
        __isset.racingUuid = true;
        this._racingUuid = value;
      }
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
    
    public byte Pos {
      get {
        return _pos;
      }
      set {
        __isset.pos = true;
        this._pos = value;
      }
    }
    
    /// <summary>
    /// Existing values are not cleared, so fields absent from the input keep whatever the instance
    /// already held.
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
        // An id outside 1 to 3, or a matching id with the wrong wire type, falls through to Skip,
        // which consumes that field's bytes so the next header is read from the right place.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUuid = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Pos = iprot.ReadByte();
            }
            else { 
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestExitRacing");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both the flag and a non-null value are required, so a flagged null string is silently left
      // out rather than written.
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // A flagged Pos of 0 is still written, since only the flag is tested.
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Pos);
        oprot.WriteFieldEnd();
      }
      // Writing Stop ends the struct; without it a reader would treat the following bytes as
      // another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints all three values regardless of the flags; a null RacingUuid adds nothing after its
    /// label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestExitRacing(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
