/*
 * Wraps a map from int keys to CarDeliverInfo records as Thrift field 1. Write sends the map only
 * once DeliverInfos has been assigned or read and is non-null. Each entry is read and written by
 * handing the protocol to CarDeliverInfo.Read and Write, so nested flags decide what each value
 * carries.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class CarDeliverInfos : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<int, CarDeliverInfo> _deliverInfos;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool deliverInfos;
    }

    public CarDeliverInfos() {
    }

    public System.Collections.Generic.Dictionary<int, CarDeliverInfo> DeliverInfos
    {
      get
      {
        return _deliverInfos;
      }
      set
      {
        __isset.deliverInfos = true;
        this._deliverInfos = value;
      }
    }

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
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // Each field 1 occurrence starts a new dictionary, discarding whatever map was
                // held before.
                DeliverInfos = new System.Collections.Generic.Dictionary<int, CarDeliverInfo>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  CarDeliverInfo _val4;
                  _key3 = iprot.ReadI32();
                  _val4 = new CarDeliverInfo();
                  _val4.Read(iprot);
                  // Indexer assignment rather than Add, so a repeated key keeps the last value
                  // instead of throwing.
                  DeliverInfos[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarDeliverInfos");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (DeliverInfos != null && __isset.deliverInfos) {
        field.Name = "deliverInfos";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the entry count taken from Count before the loop. Every value must
          // be non-null, since each one is written by calling its own Write.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, DeliverInfos.Count));
          foreach (int _iter5 in DeliverInfos.Keys)
          {
            oprot.WriteI32(_iter5);
            DeliverInfos[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CarDeliverInfos(");
      __sb.Append("DeliverInfos: ");
      // Append(object) uses the dictionary's own ToString, which gives its type name rather than
      // its entries; a null map appends nothing.
      __sb.Append(DeliverInfos);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
