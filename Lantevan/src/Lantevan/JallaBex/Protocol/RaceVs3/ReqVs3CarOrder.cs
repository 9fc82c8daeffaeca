/*
 * Carries an ordered list of string car IDs as Thrift list field 1. Write sends the list only when
 * the setter has flagged it and it is non-null, writing the count first and then each string in
 * list order. Read builds a new list using the count from the list header.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqVs3CarOrder : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<string> _carIdOrder;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool carIdOrder;
    }

    public ReqVs3CarOrder() {
    }

    public System.Collections.Generic.List<string> CarIdOrder
    {
      get
      {
        return _carIdOrder;
      }
      set
      {
        __isset.carIdOrder = true;
        this._carIdOrder = value;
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
                // A new list replaces any earlier one, so repeated reads do not append to an older
                // order.
                CarIdOrder = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The header count drives the loop. A header of 3, for example, reads exactly
                // three strings before ReadListEnd.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  CarIdOrder.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqVs3CarOrder");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An empty list is still written, as a header with count 0. A null list is left out.
      if (CarIdOrder != null && __isset.carIdOrder) {
        field.Name = "carIdOrder";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, CarIdOrder.Count));
          foreach (string _iter4 in CarIdOrder)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqVs3CarOrder(");
      __sb.Append("CarIdOrder: ");
      // Append calls the list's ToString, which for List<string> gives the type name rather than
      // the IDs. A null list appends nothing.
      __sb.Append(CarIdOrder);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
