/*
 * Encodes a login reward claim of eight fields, numbered 1 to 8 in this order: a day number, a
 * guid string, car id, decal id, color, and three integer amounts (dollar, gold, illegal coin).
 * Each setter flags its field in __isset. Write emits flagged fields in id order, also omitting
 * the guid when it is null, and closes with Stop. Read takes fields in any order, checks each
 * against its expected type, and assigns through the setters, so the receiver's flags match what
 * was sent. Unknown ids and mistyped fields are skipped rather than failing.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestCollectLoginReward : Thrift.Protocol.TBase
  {
    private int _day;
    private string _guid;
    private int _carId;
    private int _decalId;
    private int _color;
    private int _dollar;
    private int _gold;
    private int _illegalCoin;

    /// <summary>
    /// Eight flags, one per property; none is ever reset, so an instance reused for several
    /// messages sends every field it was ever given.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool day;
      public bool guid;
      public bool carId;
      public bool decalId;
      public bool color;
      public bool dollar;
      public bool gold;
      public bool illegalCoin;
    }

    public RequestCollectLoginReward() {
    }

    public int Day
    {
      get
      {
        return _day;
      }
      set
      {
        // Day 0 counts as set once assigned, and is then written like any other value.
        __isset.day = true;
        this._day = value;
      }
    }

    public string Guid
    {
      get
      {
        return _guid;
      }
      set
      {
        // The flag goes up for null too; Write's null test is what keeps a null guid off the wire.
        __isset.guid = true;
        this._guid = value;
      }
    }

    public int CarId
    {
      get
      {
        return _carId;
      }
      set
      {
        __isset.carId = true;
        this._carId = value;
      }
    }

    public int DecalId
    {
      get
      {
        return _decalId;
      }
      set
      {
        __isset.decalId = true;
        this._decalId = value;
      }
    }

    public int Color
    {
      get
      {
        return _color;
      }
      set
      {
        __isset.color = true;
        this._color = value;
      }
    }

    public int Dollar
    {
      get
      {
        return _dollar;
      }
      set
      {
        __isset.dollar = true;
        this._dollar = value;
      }
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int IllegalCoin
    {
      get
      {
        return _illegalCoin;
      }
      set
      {
        __isset.illegalCoin = true;
        this._illegalCoin = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads the next header; field order is free, and a repeated id simply overwrites the
        // earlier value.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Day = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 must be String; a guid sent as any other type is skipped and Guid keeps its
            // prior value.
            if (field.Type == Thrift.Protocol.TType.String) {
              Guid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DecalId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Dollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // The last known id; anything numbered 9 or higher falls to the default branch.
            if (field.Type == Thrift.Protocol.TType.I32) {
              IllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Skip consumes exactly the value of the given type, so the following ReadFieldEnd and
            // ReadFieldBegin stay aligned.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCollectLoginReward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Each block below follows the same pattern: test the flag, fill the shared TField with
      // name, type and id, then write the header, the value and the field end.
      if (__isset.day) {
        field.Name = "day";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Day);
        oprot.WriteFieldEnd();
      }
      // The null check comes first; a guid assigned null is flagged but not sent, so the receiver
      // sees field 2 absent.
      if (Guid != null && __isset.guid) {
        field.Name = "guid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guid);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalId) {
        field.Name = "decalId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalId);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.dollar) {
        field.Name = "dollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Dollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      // Last field; e.g. with only Day = 3 and Gold = 50 assigned, the output holds field 1 (3)
      // and field 7 (50), then Stop.
      if (__isset.illegalCoin) {
        field.Name = "illegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IllegalCoin);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally; Read's loop on the receiving end stops only on this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Lists all eight values whether or not they are set; a fresh instance shows zeros for every
      // integer and nothing after Guid:.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestCollectLoginReward(");
      __sb.Append("Day: ");
      __sb.Append(Day);
      __sb.Append(",Guid: ");
      __sb.Append(Guid);
      __sb.Append(",CarId: ");
      __sb.Append(CarId);
      __sb.Append(",DecalId: ");
      __sb.Append(DecalId);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",Dollar: ");
      __sb.Append(Dollar);
      __sb.Append(",Gold: ");
      __sb.Append(Gold);
      __sb.Append(",IllegalCoin: ");
      __sb.Append(IllegalCoin);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
