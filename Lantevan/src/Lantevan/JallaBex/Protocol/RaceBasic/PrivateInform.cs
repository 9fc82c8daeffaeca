/*
 * Carries a map from 32-bit integer keys to PrivateInformBean records as Thrift field 1. Read
 * builds a fresh dictionary, and after each key it has the bean read itself from the same
 * protocol. Write mirrors this, writing each key and then calling the bean's Write. The field is
 * written only when the map is flagged and non-null, and an empty map is still written with a
 * count of zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class PrivateInform : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<int, PrivateInformBean> _informs;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool informs;
    }

    public PrivateInform() {
    }

    public System.Collections.Generic.Dictionary<int, PrivateInformBean> Informs
    {
      get
      {
        return _informs;
      }
      set
      {
        __isset.informs = true;
        this._informs = value;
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
                // The new dictionary replaces any previous map rather than merging into it.
                // Assigning through the property flags the field as present even if the map turns
                // out empty.
                Informs = new System.Collections.Generic.Dictionary<int, PrivateInformBean>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  PrivateInformBean _val4;
                  _key3 = iprot.ReadI32();
                  _val4 = new PrivateInformBean();
                  _val4.Read(iprot);
                  // Indexer assignment means a repeated key overwrites the earlier bean instead of
                  // throwing. For example, two entries under key 7 leave one bean, the last one
                  // read.
                  Informs[_key3] = _val4;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PrivateInform");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Informs != null && __isset.informs) {
        field.Name = "informs";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, Struct values and the entry count, which tells the
          // reader how many key-value pairs follow.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, Informs.Count));
          foreach (int _iter5 in Informs.Keys)
          {
            oprot.WriteI32(_iter5);
            Informs[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PrivateInform(");
      __sb.Append("Informs: ");
      __sb.Append(Informs);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
