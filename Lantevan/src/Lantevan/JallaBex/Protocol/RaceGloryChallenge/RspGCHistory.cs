/*
 * Holds a list of GCHistoryBean entries as Thrift field 1, read and written element by element
 * with each bean handling its own fields. Setting Beans marks it present, and Write sends it only
 * while it is present and non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class RspGCHistory : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<GCHistoryBean> _beans;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool beans;
    }

    public RspGCHistory() {
    }

    public System.Collections.Generic.List<GCHistoryBean> Beans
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
            // Only a list-typed field 1 is decoded; each element becomes a new GCHistoryBean that
            // reads itself from the stream, and wire order is kept. A list header with count 0
            // still yields an empty, non-null Beans marked present.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Beans = new System.Collections.Generic.List<GCHistoryBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  GCHistoryBean _elem3;
                  _elem3 = new GCHistoryBean();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGCHistory");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Beans != null && __isset.beans) {
        field.Name = "beans";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Elements are declared as structs with the list's current count, so an empty list is
          // written as a header with count 0 rather than omitted.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Beans.Count));
          foreach (GCHistoryBean _iter4 in Beans)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGCHistory(");
      __sb.Append("Beans: ");
      // Append(object) uses List<T>.ToString, which gives the type name, not the beans.
      __sb.Append(Beans);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
