using System;
using System.Text;
using System.Collections.Generic;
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
  public class GCBestReplays : TBase
  {
    private Dictionary<byte, global::Lantevan.Jallabex.Protocol.Race.CarReplayData> _replays;
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool replays;
    }

    public Dictionary<byte, global::Lantevan.Jallabex.Protocol.Race.CarReplayData> Replays {
      get {
        return _replays;
      }
      set {
        __isset.replays = true;
        this._replays = value;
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
            if (field.Type == TType.Map) {
              {
                Replays = new Dictionary<byte, global::Lantevan.Jallabex.Protocol.Race.CarReplayData>();
                TMap _map74 = iprot.ReadMapBegin();
                for( int _i75 = 0; _i75 < _map74.Count; ++_i75)
                {
                  byte _key76;
                  global::Lantevan.Jallabex.Protocol.Race.CarReplayData _val77;
                  _key76 = iprot.ReadByte();
                  _val77 = new global::Lantevan.Jallabex.Protocol.Race.CarReplayData();
                  _val77.Read(iprot);
                  Replays[_key76] = _val77;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("GCBestReplays");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Replays != null && __isset.replays) {
        field.Name = "replays";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, Replays.Count));
          foreach (byte _iter78 in Replays.Keys)
          {
            oprot.WriteByte(_iter78);
            Replays[_iter78].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GCBestReplays(");
      __sb.Append("Replays: ");
      __sb.Append(Replays);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
