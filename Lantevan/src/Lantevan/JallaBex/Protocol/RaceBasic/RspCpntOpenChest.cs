/*
 * Represents a response holding a list of ChestBean entries and two 32-bit amounts, CurrentGold
 * and CurrentDollar, encoded with a Thrift protocol. Property setters flag each member in __isset.
 * Read builds the list element by element and assigns the ints through their setters. Write emits
 * the list as a struct-typed Thrift list followed by the flagged ints, and each ChestBean handles
 * its own encoding.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspCpntOpenChest : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<ChestBean> _beans;
    private int _currentGold;
    private int _currentDollar;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool beans;
      public bool currentGold;
      public bool currentDollar;
    }

    public RspCpntOpenChest() {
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

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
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
            // The list field is accepted only when its wire type is List. The element type in the
            // list header is not checked here; each element is read as a ChestBean.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any previous one before elements are added, so repeated
                // reads do not accumulate entries. A header count of 0 leaves an empty list with
                // the flag set.
                Beans = new System.Collections.Generic.List<ChestBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Loops exactly the count given in the list header. For example, a count of 3
                // reads three ChestBean structs back to back before ReadListEnd.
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
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCpntOpenChest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The list is sent only when it is non-null and flagged. An empty but set list still goes
      // out as a list header with count 0.
      if (Beans != null && __isset.beans) {
        field.Name = "beans";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Beans.Count));
          // A null element in Beans makes this call throw after the list header has already been
          // written.
          foreach (ChestBean _iter4 in Beans)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspCpntOpenChest(");
      __sb.Append("Beans: ");
      // Appending the list object uses List's own ToString, which gives the type name rather than
      // the ChestBean contents.
      __sb.Append(Beans);
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
