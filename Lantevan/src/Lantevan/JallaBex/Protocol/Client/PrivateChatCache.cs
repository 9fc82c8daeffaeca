/*
 * Holds an optional map from an integer key to a list of PrivateChatMsg structs, and converts it
 * to and from Thrift field 1. Setting Chats through the property marks it present in __isset, and
 * Write sends the field only when that flag is set and the map is not null. Read rebuilds each
 * list by calling PrivateChatMsg.Read per element, and Write hands each element to
 * PrivateChatMsg.Write, so the nested format is defined there.
 */
namespace Lantevan.JallaBex.Protocol.Client
{

  [System.Serializable]
  public class PrivateChatCache : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<PrivateChatMsg>> _chats;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool chats;
    }

    public PrivateChatCache() {
    }

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<PrivateChatMsg>> Chats
    {
      get
      {
        return _chats;
      }
      set
      {
        // Assigning even null sets the flag; Write still omits the field then, because it also
        // checks for null.
        __isset.chats = true;
        this._chats = value;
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
            // A field 1 with any other wire type is skipped rather than read, leaving Chats and
            // its flag as they were.
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                // Assigning a fresh dictionary through the property replaces any earlier content
                // and marks the field present, even when the map on the wire is empty.
                Chats = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<PrivateChatMsg>>();
                Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3;
                  System.Collections.Generic.List<PrivateChatMsg> _val4;
                  _key3 = iprot.ReadI32();
                  {
                    _val4 = new System.Collections.Generic.List<PrivateChatMsg>();
                    Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
                    for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                    {
                      PrivateChatMsg _elem7;
                      _elem7 = new PrivateChatMsg();
                      _elem7.Read(iprot);
                      _val4.Add(_elem7);
                    }
                    iprot.ReadListEnd();
                  }
                  // Indexer assignment means a key repeated on the wire keeps the last list
                  // instead of throwing as Add would.
                  Chats[_key3] = _val4;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PrivateChatCache");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Chats != null && __isset.chats) {
        field.Name = "chats";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Counts are written ahead of the entries, so the map must not change during Write. For
          // example, {5: [a, b]} becomes header (I32, List, 1), key 5, list header (Struct, 2),
          // then a and b.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.List, Chats.Count));
          foreach (int _iter8 in Chats.Keys)
          {
            oprot.WriteI32(_iter8);
            {
              oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Chats[_iter8].Count));
              foreach (PrivateChatMsg _iter9 in Chats[_iter8])
              {
                _iter9.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PrivateChatCache(");
      __sb.Append("Chats: ");
      // Appending the dictionary uses its ToString, which gives the type name rather than the keys
      // and messages; a null map appends nothing.
      __sb.Append(Chats);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
