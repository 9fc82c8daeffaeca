/*
 * Wraps a single map from byte keys to int values for Thrift transfer. Read rebuilds the
 * dictionary from a wire map of Byte keys and I32 values. Write sends it back in the same shape,
 * but only when the property has been assigned a non-null dictionary.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class StoreEquipCars : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<byte, int> _equipCars;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool equipCars;
    }

    public StoreEquipCars() {
    }

    public System.Collections.Generic.Dictionary<byte, int> EquipCars
    {
      get
      {
        return _equipCars;
      }
      set
      {
        __isset.equipCars = true;
        this._equipCars = value;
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
                // A new dictionary replaces any earlier one, so entries from a previous Read do
                // not carry over. A map with count 0 still leaves an empty, flagged dictionary.
                EquipCars = new System.Collections.Generic.Dictionary<byte, int>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  byte _key3;
                  int _val4;
                  _key3 = iprot.ReadByte();
                  _val4 = iprot.ReadI32();
                  // The indexer overwrites rather than throws, so a repeated key keeps the last
                  // value read. For example, entries (2,10) then (2,15) leave {2:15}.
                  EquipCars[_key3] = _val4;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreEquipCars");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (EquipCars != null && __isset.equipCars) {
        field.Name = "equipCars";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken from the dictionary before any entry is written. Each entry
          // then writes its byte key followed by its I32 value, matching the order Read expects.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.I32, EquipCars.Count));
          foreach (byte _iter5 in EquipCars.Keys)
          {
            oprot.WriteByte(_iter5);
            oprot.WriteI32(EquipCars[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreEquipCars(");
      __sb.Append("EquipCars: ");
      // Append uses the dictionary's own ToString, which for Dictionary gives the type name, not
      // the entries.
      __sb.Append(EquipCars);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
