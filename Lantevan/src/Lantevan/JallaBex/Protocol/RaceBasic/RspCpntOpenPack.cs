/*
 * Carries a response consisting of one optional list of ChestBean entries, read from and written
 * to a Thrift protocol. Assigning Beans sets its presence flag. Read assigns a fresh list and
 * fills it from the stream. Write emits the list only when it is set and non-null, and each
 * element handles its own encoding in ChestBean.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCpntOpenPack : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<ChestBean> _beans;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool beans;
    }

    public RspCpntOpenPack() {
    }

    public System.Collections.Generic.List<ChestBean> Beans
    {
      get
      {
        return _beans;
      }
      set
      {
        __isset.beans = true;
        this._beans = value;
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
                // The list is assigned through the property before its elements are read, so the
                // flag is true even if reading an element fails partway.
                Beans = new System.Collections.Generic.List<ChestBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ChestBean _elem3;
                  _elem3 = new ChestBean();
                  _elem3.Read(iprot);
                  Beans.Add(_elem3);
                }
                iprot.ReadListEnd();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCpntOpenPack");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning null sets the flag, but this check keeps the field off the wire.
      if (Beans != null && __isset.beans) {
        field.Name = "beans";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records struct as the element type and the current Count, for example 2 for
          // a two-item list, so the reader knows how many ChestBean structs follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Beans.Count));
          foreach (ChestBean _iter4 in Beans)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCpntOpenPack(");
      __sb.Append("Beans: ");
      // Prints List's own ToString output, not the individual beans.
      __sb.Append(Beans);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
