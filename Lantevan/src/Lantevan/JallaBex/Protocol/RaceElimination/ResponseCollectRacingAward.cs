/*
 * Carries the reply to an award collection: a racing UUID, an integer rank, a nested Award struct,
 * and integer gold and dollar amounts, encoded as a Thrift struct with ids 1 to 5. The setters
 * flag presence. Write sends the flagged fields, omits a null UUID or Award, and delegates the
 * Award body to the Award's own Write. Read accepts fields in any order until Stop, builds a fresh
 * Award for field 3 that reads itself, and skips unknown ids or mismatched types. Rank, gold and
 * dollar all travel as I32, so only their ids keep them apart.
 */
namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [System.Serializable]
  public class ResponseCollectRacingAward : Thrift.Protocol.TBase
  {
    private string _racingUuid;
    private int _rank;
    /// <summary>
    /// A nested struct from the Common namespace whose encoding is defined by its own Read and
    /// Write.
    /// </summary>
    private Lantevan.JallaBex.Protocol.Common.Award _award;
    /// <summary>
    /// Gold and dollar pass through Read and Write as 32-bit values with no conversion, so they are
    /// limited to the int range.
    /// </summary>
    private int _currentGold;
    private int _currentDollar;
    
    /// <summary>
    /// The setters turn these flags on and Write checks them. They are never cleared here.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool rank;
      public bool award;
      public bool currentGold;
      public bool currentDollar;
    }
    
    public ResponseCollectRacingAward() {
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
    
    public int Rank {
      get {
        return _rank;
      }
      set {
        __isset.rank = true;
        this._rank = value;
      }
    }
    
    public Lantevan.JallaBex.Protocol.Common.Award Award {
      get {
        return _award;
      }
      set {
        __isset.award = true;
        this._award = value;
      }
    }
    
    public int CurrentGold {
      get {
        return _currentGold;
      }
      set {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }
    
    public int CurrentDollar {
      get {
        return _currentDollar;
      }
      set {
        __isset.currentDollar = true;
        this._currentDollar = value;
      }
    }
    
    /// <summary>
    /// Only fields present in the input are assigned. On a reused instance, omitted fields keep
    /// their earlier values and flags.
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
              RacingUuid = iprot.ReadString();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh Award replaces any previous one, then consumes the nested struct from the
              // same protocol before ReadFieldEnd runs.
              Award = new Lantevan.JallaBex.Protocol.Common.Award();
              Award.Read(iprot);
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Because rank, gold and dollar share the I32 type, a value sent under the wrong id is
            // accepted rather than skipped. For example, gold placed under id 5 would land in
            // CurrentDollar.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            }
            else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids outside 1 to 5 are skipped so the next header is read in place.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseCollectRacingAward");
      oprot.WriteStructBegin(struc);
      // One TField object serves every field, so each block sets its Name, Type and ID first.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RacingUuid != null && __isset.racingUuid) {
        field.Name = "racingUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUuid);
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
      // The Award is written only when flagged and non-null; its fields go between this field's
      // begin and end.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Integer fields depend on the flag alone, so a flagged gold amount of 0 is still sent.
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct and lets the reader's loop exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Prints values without consulting the flags; only Award is null-guarded and prints
    /// "&lt;null&gt;" when missing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseCollectRacingAward(");
      __sb.Append("RacingUuid: ");
      __sb.Append(RacingUuid);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",Award: ");
      __sb.Append(Award == null ? "<null>" : Award.ToString());
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
