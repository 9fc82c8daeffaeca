/*
 * Bundles an ApproachDetail, a LeagueAward and three integer balances (cash, gold, black) as
 * Thrift fields 1 to 5. Read decodes each field by ID, building the nested ApproachDetail and
 * LeagueAward by calling their own Read. Write mirrors this, handing the nested structs to their
 * Write between field markers. All five properties follow the same rule: the setter raises an
 * __isset flag, and Write sends only flagged fields, with the two struct fields also required to
 * be non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class RspApproachSubmit : Thrift.Protocol.TBase
  {
    private ApproachDetail _approachDetail;
    private Lantevan.JallaBex.Protocol.Common.LeagueAward _award;
    private int _currentCash;
    private int _currentGold;
    private int _currentBlack;

    /// <summary>
    /// Flags for the five fields. A reader can test them to tell a balance sent as 0 from one not
    /// sent at all.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool approachDetail;
      public bool award;
      public bool currentCash;
      public bool currentGold;
      public bool currentBlack;
    }

    public RspApproachSubmit() {
    }

    public ApproachDetail ApproachDetail
    {
      get
      {
        // Returns the stored object itself, so changes made through it show up in this response's
        // later Write.
        return _approachDetail;
      }
      set
      {
        __isset.approachDetail = true;
        this._approachDetail = value;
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

    public int CurrentBlack
    {
      get
      {
        return _currentBlack;
      }
      set
      {
        __isset.currentBlack = true;
        this._currentBlack = value;
      }
    }

    /// <summary>
    /// Read does not reset existing state. A field missing from the stream keeps whatever value and
    /// flag the object already had, so reusing one instance for several reads can mix data from
    /// different messages.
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new detail is built for each occurrence. Its Read consumes the nested struct
              // through its own Stop marker before control returns here for ReadFieldEnd.
              ApproachDetail = new ApproachDetail();
              ApproachDetail.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new award object replaces any earlier one and is filled by its own Read from
              // the same protocol.
              Award = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
              Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Balances are signed 32-bit values, so a negative number passes through unchanged.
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
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentBlack = iprot.ReadI32();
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
    /// Example: a response with ApproachDetail set and CurrentGold = 120, and nothing else
    /// assigned, writes field 1 as a struct, field 4 holding 120, then Stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspApproachSubmit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A detail assigned as null has its flag raised by the setter but is still left out by this
      // null check.
      if (ApproachDetail != null && __isset.approachDetail) {
        field.Name = "approachDetail";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ApproachDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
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
      if (__isset.currentBlack) {
        field.Name = "currentBlack";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentBlack);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspApproachSubmit(");
      __sb.Append("ApproachDetail: ");
      // Nested objects print through their own ToString, or as <null> when missing; integers print
      // as 0 when unset.
      __sb.Append(ApproachDetail== null ? "<null>" : ApproachDetail.ToString());
      __sb.Append(",Award: ");
      __sb.Append(Award== null ? "<null>" : Award.ToString());
      __sb.Append(",CurrentCash: ");
      __sb.Append(CurrentCash);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentBlack: ");
      __sb.Append(CurrentBlack);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
