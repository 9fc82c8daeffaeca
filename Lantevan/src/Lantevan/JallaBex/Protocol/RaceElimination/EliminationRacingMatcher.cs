/*
 * Carries one pairing in an elimination race as a Thrift struct: each user's position, result
 * status, replay id and total time. Every property setter marks its field in __isset, and Write
 * emits only marked fields, so a value counts as present once it has been assigned, even if it is
 * zero. Read assigns through the same properties, so fields decoded from the wire are marked too,
 * and a later Write sends them again. ToString ignores the flags and prints every value.
 */
using System;
using System.Text;
using System.Linq;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.Race;
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class EliminationRacingMatcher : TBase
  {
    
    /// <summary>
    /// Backing fields start at zero or null. Only the matching __isset flag tells a real zero apart
    /// from one that was never set.
    /// </summary>
    private byte _user1Pos;
    private byte _user2Pos;
    /// <summary>
    /// Read fills this with a plain cast from an i32, so any integer the sender wrote is kept, even
    /// one that names no MathResult member.
    /// </summary>
    private MathResult _user1Status;
    private MathResult _user2Status;
    private string _user1ReplayId;
    private string _user2ReplayId;
    private int _wholeTime1;
    private int _wholeTime2;
    
    /// <summary>
    /// A public struct field, so callers can set or clear flags directly and change what Write
    /// emits without touching the values; nothing in this class ever resets a flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool user1Pos;
      public bool user2Pos;
      public bool user1Status;
      public bool user2Status;
      public bool user1ReplayId;
      public bool user2ReplayId;
      public bool wholeTime1;
      public bool wholeTime2;
    }
    
    /// <summary>
    /// Leaves every flag false, so Write on a fresh instance emits only the field stop marker.
    /// </summary>
    public EliminationRacingMatcher() {
    }
    
    public byte User1Pos {
      get {
        return _user1Pos;
      }
      set {
        // The flag is set on any assignment, including 0, so the field is always written
        // afterwards.
        __isset.user1Pos = true;
        this._user1Pos = value;
      }
    }
    
    public byte User2Pos {
      get {
        return _user2Pos;
      }
      set {
        __isset.user2Pos = true;
        this._user2Pos = value;
      }
    }
    
    /// <summary>
    ///  比赛结果
    /// 
    /// <seealso cref="Lantevan.Jallabex.Protocol.Race.MathResult"/>
    /// </summary>
    public MathResult User1Status {
      get {
        return _user1Status;
      }
      set {
        __isset.user1Status = true;
        this._user1Status = value;
      }
    }
    
    /// <summary>
    /// <seealso cref="Lantevan.Jallabex.Protocol.Race.MathResult"/>
    /// </summary>
    public MathResult User2Status {
      get {
        return _user2Status;
      }
      set {
        __isset.user2Status = true;
        this._user2Status = value;
      }
    }
    
    /// <summary>
    ///  录像ID
    /// </summary>
    public string User1ReplayId {
      get {
        return _user1ReplayId;
      }
      set {
        __isset.user1ReplayId = true;
        this._user1ReplayId = value;
      }
    }
    
    public string User2ReplayId {
      get {
        return _user2ReplayId;
      }
      set {
        __isset.user2ReplayId = true;
        this._user2ReplayId = value;
      }
    }
    
    /// <summary>
    ///  总时间
    /// </summary>
    public int WholeTime1 {
      get {
        return _wholeTime1;
      }
      set {
        __isset.wholeTime1 = true;
        this._wholeTime1 = value;
      }
    }
    
    public int WholeTime2 {
      get {
        return _wholeTime2;
      }
      set {
        __isset.wholeTime2 = true;
        this._wholeTime2 = value;
      }
    }
    
    /// <summary>
    /// Reads field headers until a Stop header. Ids 1 to 8 with the expected wire type are
    /// assigned, and a wrong type or unknown id is skipped rather than failing. Fields absent from
    /// the input keep their earlier values and flags, so reading into a reused instance can mix old
    /// and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Byte) {
              User1Pos = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Byte) {
              User2Pos = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Status values travel as i32 and are cast back to MathResult here, mirroring the
              // (int) cast in Write.
              User1Status = (MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              User2Status = (MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              User1ReplayId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              User2ReplayId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              WholeTime1 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              WholeTime2 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped by type, which lets a payload carry fields this class does not
          // define.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped ones included, so the protocol stays aligned for the
        // next header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    /// <summary>
    /// Writes the marked fields in id order 1 to 8, using the same names, types and ids that Read
    /// matches on.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EliminationRacingMatcher");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and each block overwrites Name, Type and ID before WriteFieldBegin.
      TField field = new TField();
      if (__isset.user1Pos) {
        field.Name = "user1Pos";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(User1Pos);
        oprot.WriteFieldEnd();
      }
      if (__isset.user2Pos) {
        field.Name = "user2Pos";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(User2Pos);
        oprot.WriteFieldEnd();
      }
      if (__isset.user1Status) {
        field.Name = "user1Status";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User1Status);
        oprot.WriteFieldEnd();
      }
      if (__isset.user2Status) {
        field.Name = "user2Status";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User2Status);
        oprot.WriteFieldEnd();
      }
      // Strings also need a non-null value, so assigning null sets the flag but the field is still
      // omitted; a reader then keeps its own previous value for it.
      if (User1ReplayId != null && __isset.user1ReplayId) {
        field.Name = "user1ReplayId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(User1ReplayId);
        oprot.WriteFieldEnd();
      }
      if (User2ReplayId != null && __isset.user2ReplayId) {
        field.Name = "user2ReplayId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(User2ReplayId);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime1) {
        field.Name = "wholeTime1";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime1);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime2) {
        field.Name = "wholeTime2";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime2);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop on the other side, and it is written even when no
      // fields are marked.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints all eight values in a fixed order, whatever the flags say, for example
    /// "EliminationRacingMatcher(User1Pos: 0,User2Pos: 0,...)"; a null replay id appends nothing
    /// after its label.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EliminationRacingMatcher(");
      __sb.Append("User1Pos: ");
      __sb.Append(User1Pos);
      __sb.Append(",User2Pos: ");
      __sb.Append(User2Pos);
      __sb.Append(",User1Status: ");
      __sb.Append(User1Status);
      __sb.Append(",User2Status: ");
      __sb.Append(User2Status);
      __sb.Append(",User1ReplayId: ");
      __sb.Append(User1ReplayId);
      __sb.Append(",User2ReplayId: ");
      __sb.Append(User2ReplayId);
      __sb.Append(",WholeTime1: ");
      __sb.Append(WholeTime1);
      __sb.Append(",WholeTime2: ");
      __sb.Append(WholeTime2);
      __sb.Append(")");
      return __sb.ToString();
    }
    
  }
  
}
