/*
 * Describes one record as Thrift fields 1 to 10: an Id, a ProclaimType tag, a RemainSeconds count,
 * a NewProclaim flag, and six optional nested payload structs. Setters flag presence. Read
 * dispatches on field ID, constructs each nested struct and lets it read itself from the same
 * protocol. Write emits flagged fields in ID order and passes nested ones to their own Write.
 * Nothing here ties Type to which payload is filled, so any combination of payloads, including
 * none or several, is read and written as given.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ProclaimInfo : Thrift.Protocol.TBase
  {
    private int _id;
    private ProclaimType _type;
    private int _remainSeconds;
    private bool _newProclaim;
    private TextProclaim _textProclaim;
    private CarDiscountProclaim _carDiscountProclaim;
    private NewCarProclaim _newCarProclaim;
    private GiftProclaim _giftProclaim;
    private PayDiscountProclaim _payDiscountProclaim;
    private FirstPayProclaim _firstPayProclaim;

    /// <summary>
    /// Ten flags, one per field. A nested payload is written only when its flag is set and its
    /// reference is non-null, while the four scalar fields need only the flag.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool remainSeconds;
      public bool newProclaim;
      public bool textProclaim;
      public bool carDiscountProclaim;
      public bool newCarProclaim;
      public bool giftProclaim;
      public bool payDiscountProclaim;
      public bool firstPayProclaim;
    }

    public ProclaimInfo() {
    }

    /// <summary>
    /// Id and the other scalars default to 0 or false, so reading a record without field 1 leaves
    /// Id at 0 with its flag false.
    /// </summary>
    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Any int cast to ProclaimType is accepted here, including values with no named member,
    /// because C# enums do not check range.
    /// </summary>
    public ProclaimType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int RemainSeconds
    {
      get
      {
        return _remainSeconds;
      }
      set
      {
        __isset.remainSeconds = true;
        this._remainSeconds = value;
      }
    }

    public bool NewProclaim
    {
      get
      {
        return _newProclaim;
      }
      set
      {
        __isset.newProclaim = true;
        this._newProclaim = value;
      }
    }

    /// <summary>
    /// Assigning a null payload marks it present, but Write skips it and ToString prints
    /// &lt;null&gt; for it.
    /// </summary>
    public TextProclaim TextProclaim
    {
      get
      {
        return _textProclaim;
      }
      set
      {
        __isset.textProclaim = true;
        this._textProclaim = value;
      }
    }

    public CarDiscountProclaim CarDiscountProclaim
    {
      get
      {
        return _carDiscountProclaim;
      }
      set
      {
        __isset.carDiscountProclaim = true;
        this._carDiscountProclaim = value;
      }
    }

    public NewCarProclaim NewCarProclaim
    {
      get
      {
        return _newCarProclaim;
      }
      set
      {
        __isset.newCarProclaim = true;
        this._newCarProclaim = value;
      }
    }

    public GiftProclaim GiftProclaim
    {
      get
      {
        return _giftProclaim;
      }
      set
      {
        __isset.giftProclaim = true;
        this._giftProclaim = value;
      }
    }

    public PayDiscountProclaim PayDiscountProclaim
    {
      get
      {
        return _payDiscountProclaim;
      }
      set
      {
        __isset.payDiscountProclaim = true;
        this._payDiscountProclaim = value;
      }
    }

    public FirstPayProclaim FirstPayProclaim
    {
      get
      {
        return _firstPayProclaim;
      }
      set
      {
        __isset.firstPayProclaim = true;
        this._firstPayProclaim = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may come in any order and in any subset. Absent ones keep their defaults: 0,
        // false, or null for payloads.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The tag travels as a plain I32 and is cast straight to ProclaimType, so an unknown
              // tag number from a sender survives Read and is written back unchanged by Write.
              Type = (ProclaimType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // RemainSeconds is taken as sent; nothing here checks its sign or changes it over
              // time.
              RemainSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NewProclaim = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new TextProclaim is assigned before it reads, so the flag and reference are in
              // place first. The nested Read then consumes the payload up to its own stop marker,
              // after which this loop resumes with the next field header.
              TextProclaim = new TextProclaim();
              TextProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Field 6 follows the same pattern: a payload of the wrong wire type is skipped
              // whole, leaving CarDiscountProclaim null and unflagged.
              CarDiscountProclaim = new CarDiscountProclaim();
              CarDiscountProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NewCarProclaim = new NewCarProclaim();
              NewCarProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GiftProclaim = new GiftProclaim();
              GiftProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PayDiscountProclaim = new PayDiscountProclaim();
              PayDiscountProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A repeated field 10 discards the first FirstPayProclaim and keeps the second,
              // because each occurrence constructs a new object.
              FirstPayProclaim = new FirstPayProclaim();
              FirstPayProclaim.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProclaimInfo");
      oprot.WriteStructBegin(struc);
      // The single TField is given a new name, type and ID before each of up to ten
      // WriteFieldBegin calls.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum is cast back to int for the wire. For example, a Type read as 42 is written as
        // 42 whether or not ProclaimType names it.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.newProclaim) {
        field.Name = "newProclaim";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NewProclaim);
        oprot.WriteFieldEnd();
      }
      // Each nested payload writes its own struct framing inside this field, so the receiver's
      // Read for field 5 sees a complete TextProclaim.
      if (TextProclaim != null && __isset.textProclaim) {
        field.Name = "textProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        TextProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarDiscountProclaim != null && __isset.carDiscountProclaim) {
        field.Name = "carDiscountProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        CarDiscountProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NewCarProclaim != null && __isset.newCarProclaim) {
        field.Name = "newCarProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        NewCarProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GiftProclaim != null && __isset.giftProclaim) {
        field.Name = "giftProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        GiftProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PayDiscountProclaim != null && __isset.payDiscountProclaim) {
        field.Name = "payDiscountProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        PayDiscountProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Field 10 comes last because Write emits fields by ascending ID. Receivers accept any order
      // anyway, since Read dispatches by ID.
      if (FirstPayProclaim != null && __isset.firstPayProclaim) {
        field.Name = "firstPayProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        FirstPayProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even if no field was flagged, so an empty ProclaimInfo still
      // produces a well-formed struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Scalar fields print their current values even when unflagged. Type prints as its enum name,
    /// or as its number when no member matches. Nested payloads print &lt;null&gt; when absent and
    /// their own ToString otherwise.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ProclaimInfo(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(",NewProclaim: ");
      __sb.Append(NewProclaim);
      __sb.Append(",TextProclaim: ");
      __sb.Append(TextProclaim== null ? "<null>" : TextProclaim.ToString());
      __sb.Append(",CarDiscountProclaim: ");
      __sb.Append(CarDiscountProclaim== null ? "<null>" : CarDiscountProclaim.ToString());
      __sb.Append(",NewCarProclaim: ");
      __sb.Append(NewCarProclaim== null ? "<null>" : NewCarProclaim.ToString());
      __sb.Append(",GiftProclaim: ");
      __sb.Append(GiftProclaim== null ? "<null>" : GiftProclaim.ToString());
      __sb.Append(",PayDiscountProclaim: ");
      __sb.Append(PayDiscountProclaim== null ? "<null>" : PayDiscountProclaim.ToString());
      __sb.Append(",FirstPayProclaim: ");
      __sb.Append(FirstPayProclaim== null ? "<null>" : FirstPayProclaim.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
