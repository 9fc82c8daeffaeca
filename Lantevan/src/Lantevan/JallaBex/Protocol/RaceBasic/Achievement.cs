/*
 * Holds seven I32 values and moves them through a Thrift protocol in both directions. Each
 * property setter raises a matching flag in __isset, Read assigns through those setters, and Write
 * sends only flagged fields, so a decoded object re-encodes to the same set of fields it received.
 * On the wire the fields are identified by IDs 1 to 7, and ToString prints all seven values
 * whether or not they were set.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class Achievement : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing fields default to 0; only the __isset flags tell an unset value apart from one set
    /// to 0.
    /// </summary>
    private int _raceCnt;
    private int _winCnt;
    private int _championCnt;
    private int _halfMileTime;
    private int _forthMileTime;
    private int _timeTo60;
    private int _timeTo100;

    public Isset __isset;
    /// <summary>
    /// As a struct held in a public field, Isset can be edited in place: setting __isset.winCnt to
    /// false drops WinCnt from the next Write while its value stays. Nothing in this class lowers a
    /// flag.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool raceCnt;
      public bool winCnt;
      public bool championCnt;
      public bool halfMileTime;
      public bool forthMileTime;
      public bool timeTo60;
      public bool timeTo100;
    }

    public Achievement() {
    }

    public int RaceCnt
    {
      get
      {
        return _raceCnt;
      }
      // Any assignment, even of 0, raises the flag, so the value will be written.
      set
      {
        __isset.raceCnt = true;
        this._raceCnt = value;
      }
    }

    public int WinCnt
    {
      get
      {
        return _winCnt;
      }
      set
      {
        __isset.winCnt = true;
        this._winCnt = value;
      }
    }

    public int ChampionCnt
    {
      get
      {
        return _championCnt;
      }
      set
      {
        __isset.championCnt = true;
        this._championCnt = value;
      }
    }

    public int HalfMileTime
    {
      get
      {
        return _halfMileTime;
      }
      set
      {
        __isset.halfMileTime = true;
        this._halfMileTime = value;
      }
    }

    public int ForthMileTime
    {
      get
      {
        return _forthMileTime;
      }
      set
      {
        __isset.forthMileTime = true;
        this._forthMileTime = value;
      }
    }

    public int TimeTo60
    {
      get
      {
        return _timeTo60;
      }
      set
      {
        __isset.timeTo60 = true;
        this._timeTo60 = value;
      }
    }

    public int TimeTo100
    {
      get
      {
        return _timeTo100;
      }
      set
      {
        __isset.timeTo100 = true;
        this._timeTo100 = value;
      }
    }

    /// <summary>
    /// Reads into the existing object without resetting it, so fields absent from the stream keep
    /// their earlier values and flags.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop type marks the end of the struct, which Write emits after the last field.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose ID matches but whose wire type is not I32 is skipped and left
            // unflagged, so the property keeps its prior value.
            if (field.Type == Thrift.Protocol.TType.I32) {
              RaceCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WinCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ChampionCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              HalfMileTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ForthMileTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TimeTo60 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TimeTo100 = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 7 are skipped whole, so the loop stays aligned on the next field
          // header.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order. On a fresh object with only RaceCnt = 3 set,
    /// the output is field 1 holding 3, followed by the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Achievement");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, with its name, type and ID overwritten
      // before each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.raceCnt) {
        field.Name = "raceCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.winCnt) {
        field.Name = "winCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.championCnt) {
        field.Name = "championCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChampionCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.halfMileTime) {
        field.Name = "halfMileTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HalfMileTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.forthMileTime) {
        field.Name = "forthMileTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ForthMileTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo60) {
        field.Name = "timeTo60";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeTo60);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo100) {
        field.Name = "timeTo100";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeTo100);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the receiving side's read loop, so it must follow the last
      // field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows raw values without consulting __isset, so an unset field prints as 0. For example, a
    /// fresh object yields "Achievement(RaceCnt: 0,WinCnt: 0,...)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Achievement(");
      __sb.Append("RaceCnt: ");
      __sb.Append(RaceCnt);
      __sb.Append(",WinCnt: ");
      __sb.Append(WinCnt);
      __sb.Append(",ChampionCnt: ");
      __sb.Append(ChampionCnt);
      __sb.Append(",HalfMileTime: ");
      __sb.Append(HalfMileTime);
      __sb.Append(",ForthMileTime: ");
      __sb.Append(ForthMileTime);
      __sb.Append(",TimeTo60: ");
      __sb.Append(TimeTo60);
      __sb.Append(",TimeTo100: ");
      __sb.Append(TimeTo100);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
