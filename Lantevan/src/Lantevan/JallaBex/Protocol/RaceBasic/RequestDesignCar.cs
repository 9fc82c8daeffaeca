/*
 * Carries a car design request: a uuid, a user id, a color, a decal id, two costs and two
 * PurchaseType values, serialized through a Thrift protocol. Each setter raises its __isset flag.
 * Read decodes fields by ID through those setters, and Write emits flagged fields in ID order,
 * with Uuid additionally required to be non-null. Enum fields travel as 32-bit integers and are
 * cast on both sides. ToString lists all eight values whether set or not.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestDesignCar : Thrift.Protocol.TBase
  {
    private string _uuid;
    private int _userId;
    private int _color;
    private short _decalId;
    private int _colorCost;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _colorPurchaseType;
    private int _decalCost;
    private Lantevan.JallaBex.Protocol.Common.PurchaseType _decalPurchaseType;

    /// <summary>
    /// One presence flag per field. Write consults only these flags, plus a null check for Uuid, so
    /// a value of 0 that was set is still sent.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool uuid;
      public bool userId;
      public bool color;
      public bool decalId;
      public bool colorCost;
      public bool colorPurchaseType;
      public bool decalCost;
      public bool decalPurchaseType;
    }

    public RequestDesignCar() {
    }

    public string Uuid
    {
      get
      {
        return _uuid;
      }
      set
      {
        // Null is accepted and flagged, but Write then omits the uuid.
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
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

    public short DecalId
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

    public int ColorCost
    {
      get
      {
        return _colorCost;
      }
      set
      {
        __isset.colorCost = true;
        this._colorCost = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType ColorPurchaseType
    {
      get
      {
        return _colorPurchaseType;
      }
      set
      {
        __isset.colorPurchaseType = true;
        this._colorPurchaseType = value;
      }
    }

    public int DecalCost
    {
      get
      {
        return _decalCost;
      }
      set
      {
        __isset.decalCost = true;
        this._decalCost = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PurchaseType DecalPurchaseType
    {
      get
      {
        return _decalPurchaseType;
      }
      set
      {
        __isset.decalPurchaseType = true;
        this._decalPurchaseType = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads until the Stop marker. A field with an unrecognized ID, or with the wrong wire type
      // for its ID, is skipped via Skip, leaving that property unchanged.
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
              Uuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ColorCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The integer is cast without a range check. Any int, including one with no named
              // PurchaseType member, becomes the property value.
              ColorPurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DecalCost = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Decoded the same way as ColorPurchaseType, as an unchecked cast from I32.
              DecalPurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestDesignCar");
      oprot.WriteStructBegin(struc);
      // One TField is reused across all blocks. Each block resets name, type and ID before writing
      // its header.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A flagged but null Uuid is left out, so the peer sees no field 1 at all.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      // For example, UserId set to 0 is sent as I32 field 2 with value 0. If it is never set, no
      // field 2 is sent and the reader's flag stays down.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalId) {
        field.Name = "decalId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalId);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorCost) {
        field.Name = "colorCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColorCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.colorPurchaseType) {
        field.Name = "colorPurchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying int. A value read as 7 is cast and written back as
        // 7 even if no member has that value.
        oprot.WriteI32((int)ColorPurchaseType);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalCost) {
        field.Name = "decalCost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalPurchaseType) {
        field.Name = "decalPurchaseType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        // Written as an int, the same way as field 6.
        oprot.WriteI32((int)DecalPurchaseType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Unset numbers print 0, a null Uuid prints nothing after its label, and an enum value with
      // no named member prints as its number.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestDesignCar(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",DecalId: ");
      __sb.Append(DecalId);
      __sb.Append(",ColorCost: ");
      __sb.Append(ColorCost);
      __sb.Append(",ColorPurchaseType: ");
      __sb.Append(ColorPurchaseType);
      __sb.Append(",DecalCost: ");
      __sb.Append(DecalCost);
      __sb.Append(",DecalPurchaseType: ");
      __sb.Append(DecalPurchaseType);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
