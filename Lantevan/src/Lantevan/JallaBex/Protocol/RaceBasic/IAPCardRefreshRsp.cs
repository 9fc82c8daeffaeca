/*
 * Carries a response holding a list of IAPCard entries and one OwnCardBean, read from and written
 * to a Thrift protocol. Read builds each nested object and calls its Read on the same stream, and
 * Write calls each nested Write the same way, so every nested type must consume and produce
 * exactly its own struct. Each field is written only when it has been assigned and is non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class IAPCardRefreshRsp : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Stays null until it is assigned or field 1 is read.
    /// </summary>
    private System.Collections.Generic.List<IAPCard> _cards;
    private OwnCardBean _ownCard;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool cards;
      public bool ownCard;
    }

    public IAPCardRefreshRsp() {
    }

    public System.Collections.Generic.List<IAPCard> Cards
    {
      get
      {
        return _cards;
      }
      set
      {
        __isset.cards = true;
        this._cards = value;
      }
    }

    public OwnCardBean OwnCard
    {
      get
      {
        return _ownCard;
      }
      set
      {
        __isset.ownCard = true;
        this._ownCard = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Each time field 1 is read, a new list replaces the previous one, so a repeated
                // field keeps only the last list.
                Cards = new System.Collections.Generic.List<IAPCard>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Reads exactly the count given in the list header, and each element decodes
                // itself from the stream. A count of 0 leaves an empty, non-null list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  IAPCard _elem3;
                  _elem3 = new IAPCard();
                  _elem3.Read(iprot);
                  Cards.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new OwnCardBean is created for every read, so an earlier instance is never
              // filled in place.
              OwnCard = new OwnCardBean();
              OwnCard.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPCardRefreshRsp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A list that was assigned but is null is left out, and a reader then keeps Cards null.
      if (Cards != null && __isset.cards) {
        field.Name = "cards";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header gives the element type Struct and the count before any items. For example,
          // 3 cards write the header (Struct, 3) followed by three card structs.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Cards.Count));
          foreach (IAPCard _iter4 in Cards)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (OwnCard != null && __isset.ownCard) {
        field.Name = "ownCard";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        OwnCard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IAPCardRefreshRsp(");
      __sb.Append("Cards: ");
      // This appends the List object itself, whose ToString gives its type name, so the individual
      // cards do not appear in this text.
      __sb.Append(Cards);
      __sb.Append(",OwnCard: ");
      __sb.Append(OwnCard== null ? "<null>" : OwnCard.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
