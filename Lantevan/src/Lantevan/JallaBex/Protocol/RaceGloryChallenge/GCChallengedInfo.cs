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
  public class GCChallengedInfo : TBase
  {
    private GCHistoryBean _bean;
    private int _currentDollar;
    private int _currentReputation;
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool bean;
      public bool currentDollar;
      public bool currentReputation;
    }

    public GCHistoryBean Bean {
      get {
        return _bean;
      }
      set {
        __isset.bean = true;
        this._bean = value;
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

    public int CurrentReputation {
      get {
        return _currentReputation;
      }
      set {
        __isset.currentReputation = true;
        this._currentReputation = value;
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
            if (field.Type == TType.Struct) {
              Bean = new GCHistoryBean();
              Bean.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CurrentReputation = iprot.ReadI32();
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
      TStruct struc = new TStruct("GCChallengedInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Bean != null && __isset.bean) {
        field.Name = "bean";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Bean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentReputation) {
        field.Name = "currentReputation";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentReputation);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GCChallengedInfo(");
      __sb.Append("Bean: ");
      __sb.Append(Bean== null ? "<null>" : Bean.ToString());
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",CurrentReputation: ");
      __sb.Append(CurrentReputation);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
