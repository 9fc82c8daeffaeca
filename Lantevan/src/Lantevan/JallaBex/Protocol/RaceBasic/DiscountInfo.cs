/*
 * Carries two maps from short keys to per-item discount records, one holding DiscountDecalItem
 * values and one holding DiscountCarItem values, and serializes them with Thrift. Read rebuilds
 * each map from a map header with an entry count, then reads each entry as an I16 key followed by
 * a nested struct that the value type reads itself. Write mirrors this and emits a map only when
 * its property was set and is non-null. Assigning either property through its setter is what marks
 * it for writing.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class DiscountInfo : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<short, DiscountDecalItem> _decals;
    private System.Collections.Generic.Dictionary<short, DiscountCarItem> _cars;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool decals;
      public bool cars;
    }

    public DiscountInfo() {
    }

    public System.Collections.Generic.Dictionary<short, DiscountDecalItem> Decals
    {
      get
      {
        return _decals;
      }
      set
      {
        __isset.decals = true;
        this._decals = value;
      }
    }

    public System.Collections.Generic.Dictionary<short, DiscountCarItem> Cars
    {
      get
      {
        return _cars;
      }
      set
      {
        __isset.cars = true;
        this._cars = value;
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
                // A fresh dictionary replaces any earlier one before entries are read, so a second
                // occurrence of field 1 in the stream discards the first map's contents.
                Decals = new System.Collections.Generic.Dictionary<short, DiscountDecalItem>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  short _key3;
                  DiscountDecalItem _val4;
                  _key3 = iprot.ReadI16();
                  _val4 = new DiscountDecalItem();
                  _val4.Read(iprot);
                  // Indexer assignment lets a repeated key overwrite silently: entries (3, A) then
                  // (3, B) leave one entry, B, rather than throwing as Add would.
                  Decals[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                Cars = new System.Collections.Generic.Dictionary<short, DiscountCarItem>();
                Thrift.Protocol.TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  short _key7;
                  DiscountCarItem _val8;
                  _key7 = iprot.ReadI16();
                  _val8 = new DiscountCarItem();
                  _val8.Read(iprot);
                  Cars[_key7] = _val8;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DiscountInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Requires both the flag and a non-null map, so setting Decals = null flags it but still
      // writes nothing for field 1.
      if (Decals != null && __isset.decals) {
        field.Name = "decals";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from Decals.Count and must match the number of key-value pairs
          // that follow. Every value must be non-null because Write is called on it.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, Decals.Count));
          foreach (short _iter9 in Decals.Keys)
          {
            oprot.WriteI16(_iter9);
            Decals[_iter9].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Follows the same rule as Decals: field 2 is written only when Cars is both flagged and
      // non-null.
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, Cars.Count));
          foreach (short _iter10 in Cars.Keys)
          {
            oprot.WriteI16(_iter10);
            Cars[_iter10].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("DiscountInfo(");
      __sb.Append("Decals: ");
      // The dictionaries are appended as objects, so this shows what Dictionary.ToString returns
      // rather than listing the entries, and shows empty text for a null map.
      __sb.Append(Decals);
      __sb.Append(",Cars: ");
      __sb.Append(Cars);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
