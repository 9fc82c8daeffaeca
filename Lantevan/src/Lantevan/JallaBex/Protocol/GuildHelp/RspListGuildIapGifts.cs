/*
 * Wraps a single list of StoreGuildIapGiftBean records at field ID 1 as a Thrift struct. Assigning
 * GiftList flags its presence, and Write sends the list only when it is flagged and non-null, as a
 * Struct-typed list header followed by each element's own Write. Read rebuilds the list by
 * creating one bean per header entry and letting its Read consume one nested struct. Any other
 * field ID is skipped.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class RspListGuildIapGifts : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The getter returns this reference itself, so a caller that edits the list changes what the
    /// next Write sends.
    /// </summary>
    private System.Collections.Generic.List<StoreGuildIapGiftBean> _giftList;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool giftList;
    }

    public RspListGuildIapGifts() {
    }

    public System.Collections.Generic.List<StoreGuildIapGiftBean> GiftList
    {
      get
      {
        return _giftList;
      }
      set
      {
        // The flag is raised even when value is null, and Write then relies on its separate null
        // check to leave field 1 out.
        __isset.giftList = true;
        this._giftList = value;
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
                // A new list replaces any earlier one, so a repeated field 1 keeps only the last
                // list's elements.
                GiftList = new System.Collections.Generic.List<StoreGuildIapGiftBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The number of iterations comes from the list header. For example, a count of 2
                // means two StoreGuildIapGiftBean.Read calls, each consuming one nested struct.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  StoreGuildIapGiftBean _elem3;
                  _elem3 = new StoreGuildIapGiftBean();
                  _elem3.Read(iprot);
                  GiftList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 that is not a list is consumed and ignored, leaving GiftList and its
              // flag unchanged.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspListGuildIapGifts");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An empty, flagged list is still written, with a header count of 0.
      if (GiftList != null && __isset.giftList) {
        field.Name = "giftList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count must equal the number of elements the loop below writes, because the
          // reader trusts it.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GiftList.Count));
          foreach (StoreGuildIapGiftBean _iter4 in GiftList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspListGuildIapGifts(");
      __sb.Append("GiftList: ");
      __sb.Append(GiftList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
