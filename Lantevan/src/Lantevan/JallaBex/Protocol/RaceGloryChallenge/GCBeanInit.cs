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
  public class GCBeanInit : TBase
  {
    private long _startTime;
    private byte _tier;
    private int _challengerId;
    private int _defencerId;
    private global::Lantevan.Jallabex.Protocol.Race.MathResult _challengerStatus;
    private global::Lantevan.Jallabex.Protocol.Race.MathResult _defencerStatus;
    private global::Lantevan.Jallabex.Protocol.Race.CarReplayData _defencerReplay;
    private GCAwardPair _awardPair;
    private RevengeStatus _revengeStatus;
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool startTime;
      public bool tier;
      public bool challengerId;
      public bool defencerId;
      public bool challengerStatus;
      public bool defencerStatus;
      public bool defencerReplay;
      public bool awardPair;
      public bool revengeStatus;
    }

    public long StartTime {
      get {
        return _startTime;
      }
      set {
        __isset.startTime = true;
        this._startTime = value;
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

    public int ChallengerId {
      get {
        return _challengerId;
      }
      set {
        __isset.challengerId = true;
        this._challengerId = value;
      }
    }

    public int DefencerId {
      get {
        return _defencerId;
      }
      set {
        __isset.defencerId = true;
        this._defencerId = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.MathResult ChallengerStatus {
      get {
        return _challengerStatus;
      }
      set {
        __isset.challengerStatus = true;
        this._challengerStatus = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.MathResult DefencerStatus {
      get {
        return _defencerStatus;
      }
      set {
        __isset.defencerStatus = true;
        this._defencerStatus = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.CarReplayData DefencerReplay {
      get {
        return _defencerReplay;
      }
      set {
        __isset.defencerReplay = true;
        this._defencerReplay = value;
      }
    }

    public GCAwardPair AwardPair {
      get {
        return _awardPair;
      }
      set {
        __isset.awardPair = true;
        this._awardPair = value;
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
            if (field.Type == TType.I64) {
              StartTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ChallengerId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              DefencerId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ChallengerStatus = (global::Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              DefencerStatus = (global::Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              DefencerReplay = new global::Lantevan.Jallabex.Protocol.Race.CarReplayData();
              DefencerReplay.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              AwardPair = new GCAwardPair();
              AwardPair.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              RevengeStatus = (RevengeStatus)iprot.ReadI32();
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
      TStruct struc = new TStruct("GCBeanInit");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengerId) {
        field.Name = "challengerId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallengerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.defencerId) {
        field.Name = "defencerId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefencerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengerStatus) {
        field.Name = "challengerStatus";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ChallengerStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.defencerStatus) {
        field.Name = "defencerStatus";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DefencerStatus);
        oprot.WriteFieldEnd();
      }
      if (DefencerReplay != null && __isset.defencerReplay) {
        field.Name = "defencerReplay";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        DefencerReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AwardPair != null && __isset.awardPair) {
        field.Name = "awardPair";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        AwardPair.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.revengeStatus) {
        field.Name = "revengeStatus";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RevengeStatus);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GCBeanInit(");
      __sb.Append("StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",Tier: ");
      __sb.Append(Tier);
      __sb.Append(",ChallengerId: ");
      __sb.Append(ChallengerId);
      __sb.Append(",DefencerId: ");
      __sb.Append(DefencerId);
      __sb.Append(",ChallengerStatus: ");
      __sb.Append(ChallengerStatus);
      __sb.Append(",DefencerStatus: ");
      __sb.Append(DefencerStatus);
      __sb.Append(",DefencerReplay: ");
      __sb.Append(DefencerReplay== null ? "<null>" : DefencerReplay.ToString());
      __sb.Append(",AwardPair: ");
      __sb.Append(AwardPair== null ? "<null>" : AwardPair.ToString());
      __sb.Append(",RevengeStatus: ");
      __sb.Append(RevengeStatus);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
