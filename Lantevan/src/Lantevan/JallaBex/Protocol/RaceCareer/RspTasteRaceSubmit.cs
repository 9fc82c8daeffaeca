/*
 * Carries a four-field reply record over a Thrift protocol: a count named SecondRemain, a nested
 * LeagueAward, and two integer balances named cash and gold. Each property setter stores its value
 * and marks the matching flag in __isset. Write emits only flagged fields, so an unset field is
 * absent on the wire rather than sent as zero. Read consumes fields until the stop marker and
 * assigns through those same setters, so a decoded object reports which fields arrived. ToString
 * prints every value regardless of flags.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class RspTasteRaceSubmit : Thrift.Protocol.TBase
  {
    private int _secondRemain;
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;
    private int _currentCash;
    private int _currentGold;

    /// <summary>
    /// Holds one flag per field. Because this is a value-type struct, every flag starts false. The
    /// setters only ever turn a flag on; they never clear one.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool secondRemain;
      public bool award;
      public bool currentCash;
      public bool currentGold;
    }

    public RspTasteRaceSubmit() {
    }

    public int SecondRemain
    {
      get
      {
        return _secondRemain;
      }
      set
      {
        // Assigning 0 still marks the field, so Write sends ID 1 with value 0. A field that is
        // never assigned is left out entirely.
        __isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.LeagueAward Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    public int CurrentCash
    {
      get
      {
        return _currentCash;
      }
      set
      {
        __isset.currentCash = true;
        this._currentCash = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and the loop ends only at a Stop field. Any field the
      // message omits keeps its current value and flag.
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
              SecondRemain = iprot.ReadI32();
            } else { 
              // A known ID that arrives with the wrong type is skipped, not treated as an error.
              // SecondRemain then stays unchanged and unflagged.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new LeagueAward is built before reading, so the incoming data never merges with
              // a previously held award.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs this class does not know are skipped along with their whole value. A peer that
          // adds fields therefore does not break this reader.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspTasteRaceSubmit");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block below overwrites Name, Type and ID before
      // calling WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      // Award needs both its flag and a non-null value. Assigning null sets the flag, but nothing
      // is written.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentCash) {
        field.Name = "currentCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reading loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspTasteRaceSubmit(");
      __sb.Append("SecondRemain: ");
      // An unflagged integer prints as its default 0, which looks the same here as an explicit 0.
      __sb.Append(SecondRemain);
      __sb.Append(",Award: ");
      __sb.Append(Award == null ? "<null>" : Award.ToString());
      __sb.Append(",CurrentCash: ");
      __sb.Append(CurrentCash);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
