/*
 * Represents a reply made of a bool Success, an int CurrentBalance and a nested CarDeliverInfo
 * struct, sent as Thrift fields 1 to 3. Each property setter records presence. Read decodes the
 * fields by ID and expected type into those setters. Write sends only the flagged fields in ID
 * order, and the struct field also needs a non-null value. The order of fields on the wire does
 * not matter to Read, since each field is matched by ID.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseBuyCar : Thrift.Protocol.TBase
  {
    private bool _success;
    private int _currentBalance;
    private CarDeliverInfo _deliverInfo;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool success;
      public bool currentBalance;
      public bool deliverInfo;
    }

    public ResponseBuyCar() {
    }

    public bool Success
    {
      get
      {
        return _success;
      }
      set
      {
        // Presence is tracked separately from the value, so Success = false is sent as an explicit
        // false rather than left out.
        __isset.success = true;
        this._success = value;
      }
    }

    public int CurrentBalance
    {
      get
      {
        return _currentBalance;
      }
      set
      {
        __isset.currentBalance = true;
        this._currentBalance = value;
      }
    }

    public CarDeliverInfo DeliverInfo
    {
      get
      {
        return _deliverInfo;
      }
      set
      {
        __isset.deliverInfo = true;
        this._deliverInfo = value;
      }
    }

    /// <summary>
    /// Flags for fields absent from the stream are not cleared, so on a reused instance a value
    /// left from before looks the same as one just read.
    /// </summary>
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentBalance = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested struct decodes itself and must read through its own stop marker, so
              // that this loop resumes at the next field header.
              DeliverInfo = new CarDeliverInfo();
              DeliverInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseBuyCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Unlike DeliverInfo below, the bool and int fields need only their flags, since value types
      // cannot be null.
      if (__isset.success) {
        field.Name = "success";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentBalance) {
        field.Name = "currentBalance";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentBalance);
        oprot.WriteFieldEnd();
      }
      if (DeliverInfo != null && __isset.deliverInfo) {
        field.Name = "deliverInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        DeliverInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseBuyCar(");
      // Value fields print their stored value even when unset; only DeliverInfo gets a <null>
      // placeholder.
      __sb.Append("Success: ");
      __sb.Append(Success);
      __sb.Append(",CurrentBalance: ");
      __sb.Append(CurrentBalance);
      __sb.Append(",DeliverInfo: ");
      __sb.Append(DeliverInfo== null ? "<null>" : DeliverInfo.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
