/*
 * Holds a reply made of an order item id, an IAPResult status, three integer amounts and a list of
 * CarInfo structs, encoded as a Thrift struct with field IDs 1 to 6. Each property setter raises a
 * matching flag in __isset. Read assigns through those setters and Write consults the flags, so
 * only fields that were set, or that arrived on the stream, travel onward. The string and list
 * also need a non-null value to be written, while the integer and enum fields are written whenever
 * flagged, zero included. Nested CarInfo values read and write themselves on the same protocol.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class VerifyResult : Thrift.Protocol.TBase
  {
    private string _orderItemId;
    private IAPResult _result;
    private int _addCash;
    private int _addGold;
    private int _addShadowCoin;
    private System.Collections.Generic.List<CarInfo> _car;

    /// <summary>
    /// There is one flag per field. A flagged AddGold of 0 is written as field 4 with value 0,
    /// while an unflagged one is left out entirely.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool orderItemId;
      public bool result;
      public bool addCash;
      public bool addGold;
      public bool addShadowCoin;
      public bool car;
    }

    public VerifyResult() {
    }

    public string OrderItemId
    {
      get
      {
        return _orderItemId;
      }
      set
      {
        __isset.orderItemId = true;
        this._orderItemId = value;
      }
    }

    public IAPResult Result
    {
      get
      {
        return _result;
      }
      set
      {
        __isset.result = true;
        this._result = value;
      }
    }

    public int AddCash
    {
      get
      {
        return _addCash;
      }
      set
      {
        __isset.addCash = true;
        this._addCash = value;
      }
    }

    public int AddGold
    {
      get
      {
        return _addGold;
      }
      set
      {
        __isset.addGold = true;
        this._addGold = value;
      }
    }

    public int AddShadowCoin
    {
      get
      {
        return _addShadowCoin;
      }
      set
      {
        __isset.addShadowCoin = true;
        this._addShadowCoin = value;
      }
    }

    public System.Collections.Generic.List<CarInfo> Car
    {
      get
      {
        return _car;
      }
      set
      {
        __isset.car = true;
        this._car = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read only assigns the fields it meets. Calling it on a used object therefore leaves
      // earlier values and flags in place for fields absent from the stream.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              OrderItemId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit value, so a number with no named IAPResult member is
              // kept as that number rather than rejected.
              Result = (IAPResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AddCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AddGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              AddShadowCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one and is filled with exactly the count from
                // the header read next. A count of 0 gives an empty, non-null list with its flag
                // set.
                Car = new System.Collections.Generic.List<CarInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarInfo _elem3;
                  _elem3 = new CarInfo();
                  // Each element consumes its own struct from the shared protocol before the next
                  // one starts.
                  _elem3.Read(iprot);
                  Car.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VerifyResult");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (OrderItemId != null && __isset.orderItemId) {
        field.Name = "orderItemId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderItemId);
        oprot.WriteFieldEnd();
      }
      // There is no null test here, because an enum always has a value, so the flag alone decides.
      if (__isset.result) {
        field.Name = "result";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Result);
        oprot.WriteFieldEnd();
      }
      if (__isset.addCash) {
        field.Name = "addCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.addGold) {
        field.Name = "addGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.addShadowCoin) {
        field.Name = "addShadowCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddShadowCoin);
        oprot.WriteFieldEnd();
      }
      // The list header carries the element type Struct and Car.Count, and exactly that many
      // elements follow, so a reader's loop stays in step.
      if (Car != null && __isset.car) {
        field.Name = "car";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Car.Count));
          foreach (CarInfo _iter4 in Car)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VerifyResult(");
      __sb.Append("OrderItemId: ");
      __sb.Append(OrderItemId);
      __sb.Append(",Result: ");
      // Result prints its member name, or the bare number when no member matches. The Car list is
      // appended through its own ToString, not item by item.
      __sb.Append(Result);
      __sb.Append(",AddCash: ");
      __sb.Append(AddCash);
      __sb.Append(",AddGold: ");
      __sb.Append(AddGold);
      __sb.Append(",AddShadowCoin: ");
      __sb.Append(AddShadowCoin);
      __sb.Append(",Car: ");
      __sb.Append(Car);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
