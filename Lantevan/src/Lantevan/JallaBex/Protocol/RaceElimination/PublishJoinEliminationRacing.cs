/*
 * Carries a join notice for an elimination race through a Thrift protocol: a race identifier
 * string, a one-byte position and a nested user struct. Each property setter raises a matching
 * __isset flag. Write emits only flagged fields, and reference fields only when non-null. Read
 * fills the properties through those setters, so a decoded message reports exactly which fields
 * arrived. The nested user is read and written by its own Read and Write on the same protocol,
 * inside this struct's field begin/end pair.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{

  [System.Serializable]
  public class PublishJoinEliminationRacing : Thrift.Protocol.TBase
  {
    private string _racingUUID;
    /// <summary>
    /// Sent as a single byte, so positions range from 0 to 255, and a flagged 0 is still written.
    /// </summary>
    private byte _pos;
    private EliminationRacingUser _user;

    /// <summary>
    /// Holds one presence flag per field. Setters set these flags and nothing here clears them, and
    /// a null reference whose flag is set is still left out by Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUUID;
      public bool pos;
      public bool user;
    }

    public PublishJoinEliminationRacing() {
    }

    public string RacingUUID
    {
      get
      {
        return _racingUUID;
      }
      set
      {
        __isset.racingUUID = true;
        this._racingUUID = value;
      }
    }

    public byte Pos
    {
      get
      {
        return _pos;
      }
      set
      {
        __isset.pos = true;
        this._pos = value;
      }
    }

    public EliminationRacingUser User
    {
      get
      {
        return _user;
      }
      set
      {
        __isset.user = true;
        this._user = value;
      }
    }

    /// <summary>
    /// Does not reset properties first, so on a reused instance any field missing from the stream
    /// keeps its earlier value and flag. A known field ID arriving with a different wire type is
    /// skipped rather than failing.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Pos = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh user object is created on each arrival, so a repeated field 3 replaces the
              // earlier one.
              User = new EliminationRacingUser();
              User.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishJoinEliminationRacing");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Pos);
        oprot.WriteFieldEnd();
      }
      if (User != null && __isset.user) {
        field.Name = "user";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        User.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishJoinEliminationRacing(");
      __sb.Append("RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",User: ");
      __sb.Append(User== null ? "<null>" : User.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
