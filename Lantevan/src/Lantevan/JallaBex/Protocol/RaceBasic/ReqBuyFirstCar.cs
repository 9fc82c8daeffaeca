/*
 * Describes a Thrift request with a string guid (ID 1) and three integers: car id, color and decal
 * id (IDs 2 to 4). Each property setter marks its isset flag. Read routes every received field
 * through those setters after checking its wire type. Write emits fields in ID order, skipping any
 * unflagged field and a null guid, so a decoded and re-encoded message keeps the same set of
 * present fields.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqBuyFirstCar : Thrift.Protocol.TBase
  {
    private string _guid;
    private int _carId;
    private int _color;
    private int _decalId;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guid;
      public bool carId;
      public bool color;
      public bool decalId;
    }

    public ReqBuyFirstCar() {
    }

    public string Guid
    {
      get
      {
        return _guid;
      }
      set
      {
        // Assigning null marks the guid present, but Write still drops it because of its null
        // check.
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
            // Only a String-typed field 1 is accepted; any other type is skipped, leaving Guid
            // unchanged.
            if (field.Type == Thrift.Protocol.TType.String) {
              Guid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Color is stored as a raw integer; no mapping or range check is done here.
              Color = iprot.ReadI32();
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
          default: 
            // IDs beyond 4 are skipped by type so the loop stays aligned on field headers.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqBuyFirstCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Field 1 needs both the flag and a value. For example, a request built with only CarId = 7
      // writes field 2 alone, followed by the stop marker.
      if (Guid != null && __isset.guid) {
        field.Name = "guid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guid);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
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
      // DecalId 0 is written only if it was assigned; if it was never touched, field 4 is absent.
      if (__isset.decalId) {
        field.Name = "decalId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every field regardless of flags. A null Guid appends nothing, giving output such as
    /// "Guid: ,CarId: 7".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqBuyFirstCar(");
      __sb.Append("Guid: ");
      __sb.Append(Guid);
      __sb.Append(",CarId: ");
      __sb.Append(CarId);
      __sb.Append(",Color: ");
      __sb.Append(Color);
      __sb.Append(",DecalId: ");
      __sb.Append(DecalId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
