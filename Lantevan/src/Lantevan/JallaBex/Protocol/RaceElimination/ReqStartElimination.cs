/*
 * Carries a request made of a user number, a racing UUID string and a set of tool types, and
 * converts it to and from a Thrift struct. Each property setter turns on a flag in __isset. Write
 * sends only the flagged fields, and also requires the string and the set to be non-null. Read
 * assigns whichever fields arrive with the expected id and wire type, so a field missing from the
 * input stays unflagged. Both methods use field ids 1 to 3, and a field whose id or type differs
 * is skipped rather than read.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class ReqStartElimination : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _racingUUID;
    private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _toolSet;
    
    /// <summary>
    /// Presence flags, one per field. The setters turn them on and nothing in this class turns them
    /// off, so assigning null to RacingUUID still sets its flag, and Write's null check is what
    /// leaves the field out.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool racingUUID;
      public bool toolSet;
    }
    
    public ReqStartElimination() {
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
    
    public string RacingUUID {
      get {
        return _racingUUID;
      }
      set {
        __isset.racingUUID = true;
        this._racingUUID = value;
      }
    }
    
    public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> ToolSet {
      get {
        return _toolSet;
      }
      set {
        __isset.toolSet = true;
        this._toolSet = value;
      }
    }
    
    /// <summary>
    /// Only the fields present in the input are assigned and nothing is cleared first, so reading
    /// into a reused instance keeps older values and flags for any field the new message omits.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order and are read until the Stop marker. An unknown id, or a
      // known id with an unexpected wire type, is skipped so the stream stays aligned for the next
      // field header.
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
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              RacingUUID = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A fresh set replaces any earlier one, so if field 3 appears twice only the last
                // set read is kept.
                ToolSet = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
                Thrift.Protocol.TSet _set8 = iprot.ReadSetBegin();
                for( int _i9 = 0; _i9 < _set8.Count; ++_i9)
                {
                  // This starting value is overwritten on the next line. Each element travels as a
                  // 32-bit integer and is cast to the enum, and a C# enum cast also accepts
                  // numbers that match no declared member.
                  Lantevan.JallaBex.Protocol.Common.ToolType _elem10 = Lantevan.JallaBex.Protocol.Common.ToolType.ECU;
                  _elem10 = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
                  // Because this is a hash set, a value repeated in the wire list is stored once,
                  // so ToolSet.Count can end up below the count in the set header.
                  ToolSet.Add(_elem10);
                }
                iprot.ReadSetEnd();
              }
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
      // Names are handed to the protocol, but Read matches only on id and type, so the ids are
      // what must stay the same between peers.
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqStartElimination");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field, which is why each block sets Name, Type and
      // ID before calling WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An int has no null state, so the flag alone decides whether it is written; a flagged 0 is
      // still sent.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (ToolSet != null && __isset.toolSet) {
        field.Name = "toolSet";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from ToolSet.Count and exactly that many I32 values follow, so
          // the set must not change while this loop runs.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, ToolSet.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.ToolType _iter11 in ToolSet)
          {
            oprot.WriteI32((int)_iter11);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct and is what lets a reader's field loop exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints every field without checking its flag, so an unset UserId shows as 0 just like a sent
    /// 0, and a null RacingUUID adds nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqStartElimination(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",ToolSet: ");
      __sb.Append(ToolSet);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
