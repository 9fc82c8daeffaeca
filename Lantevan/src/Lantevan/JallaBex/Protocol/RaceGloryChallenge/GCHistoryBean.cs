using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GCHistoryBean : TBase
  {
    private int _passSecond;
    private string _oppName;
    private int _winReputation;
    private int _winDollar;
    private global::Lantevan.Jallabex.Protocol.Race.MathResult _user1Status;
    private global::Lantevan.Jallabex.Protocol.Race.MathResult _user2Status;
    private bool _hasReplay;
    private string _racingUUID;
    private int _oppId;
    private byte _tier;
    private int _seqNum;
    private RevengeStatus _revengeStatus;
    private int _gotPoint;
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool passSecond;
      public bool oppName;
      public bool winReputation;
      public bool winDollar;
      public bool user1Status;
      public bool user2Status;
      public bool hasReplay;
      public bool racingUUID;
      public bool oppId;
      public bool tier;
      public bool seqNum;
      public bool revengeStatus;
      public bool gotPoint;
    }

    public int PassSecond {
      get {
        return _passSecond;
      }
      set {
        __isset.passSecond = true;
        this._passSecond = value;
      }
    }

    public string OppName {
      get {
        return _oppName;
      }
      set {
        __isset.oppName = true;
        this._oppName = value;
      }
    }

    public int WinReputation {
      get {
        return _winReputation;
      }
      set {
        __isset.winReputation = true;
        this._winReputation = value;
      }
    }

    public int WinDollar {
      get {
        return _winDollar;
      }
      set {
        __isset.winDollar = true;
        this._winDollar = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.MathResult User1Status {
      get {
        return _user1Status;
      }
      set {
        __isset.user1Status = true;
        this._user1Status = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.MathResult User2Status {
      get {
        return _user2Status;
      }
      set {
        __isset.user2Status = true;
        this._user2Status = value;
      }
    }

    public bool HasReplay {
      get {
        return _hasReplay;
      }
      set {
        __isset.hasReplay = true;
        this._hasReplay = value;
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

    public int OppId {
      get {
        return _oppId;
      }
      set {
        __isset.oppId = true;
        this._oppId = value;
      }
    }

    public byte Tier {
      get {
        return _tier;
      }
      set {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public int SeqNum {
      get {
        return _seqNum;
      }
      set {
        __isset.seqNum = true;
        this._seqNum = value;
      }
    }

    public RevengeStatus RevengeStatus {
      get {
        return _revengeStatus;
      }
      set {
        __isset.revengeStatus = true;
        this._revengeStatus = value;
      }
    }

    public int GotPoint {
      get {
        return _gotPoint;
      }
      set {
        __isset.gotPoint = true;
        this._gotPoint = value;
      }
    }


    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              PassSecond = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OppName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              WinReputation = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              WinDollar = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              User1Status = (global::Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              User2Status = (global::Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              HasReplay = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              RacingUUID = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              OppId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              SeqNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              RevengeStatus = (RevengeStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              GotPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GCHistoryBean");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.passSecond) {
        field.Name = "passSecond";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PassSecond);
        oprot.WriteFieldEnd();
      }
      if (OppName != null && __isset.oppName) {
        field.Name = "oppName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OppName);
        oprot.WriteFieldEnd();
      }
      if (__isset.winReputation) {
        field.Name = "winReputation";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinReputation);
        oprot.WriteFieldEnd();
      }
      if (__isset.winDollar) {
        field.Name = "winDollar";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.user1Status) {
        field.Name = "user1Status";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User1Status);
        oprot.WriteFieldEnd();
      }
      if (__isset.user2Status) {
        field.Name = "user2Status";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User2Status);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasReplay) {
        field.Name = "hasReplay";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasReplay);
        oprot.WriteFieldEnd();
      }
      if (RacingUUID != null && __isset.racingUUID) {
        field.Name = "racingUUID";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RacingUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.oppId) {
        field.Name = "oppId";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppId);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = TType.Byte;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.seqNum) {
        field.Name = "seqNum";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeqNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.revengeStatus) {
        field.Name = "revengeStatus";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RevengeStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.gotPoint) {
        field.Name = "gotPoint";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GotPoint);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GCHistoryBean(");
      __sb.Append("PassSecond: ");
      __sb.Append(PassSecond);
      __sb.Append(",OppName: ");
      __sb.Append(OppName);
      __sb.Append(",WinReputation: ");
      __sb.Append(WinReputation);
      __sb.Append(",WinDollar: ");
      __sb.Append(WinDollar);
      __sb.Append(",User1Status: ");
      __sb.Append(User1Status);
      __sb.Append(",User2Status: ");
      __sb.Append(User2Status);
      __sb.Append(",HasReplay: ");
      __sb.Append(HasReplay);
      __sb.Append(",RacingUUID: ");
      __sb.Append(RacingUUID);
      __sb.Append(",OppId: ");
      __sb.Append(OppId);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",SeqNum: ");
      __sb.Append(SeqNum);
      __sb.Append(",RevengeStatus: ");
      __sb.Append(RevengeStatus);
      __sb.Append(",GotPoint: ");
      __sb.Append(GotPoint);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
