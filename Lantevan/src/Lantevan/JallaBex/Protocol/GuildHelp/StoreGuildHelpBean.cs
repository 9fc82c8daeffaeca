/*
 * Describes one entry in the help lists, which RspGiveGuildHelp and RspGuildHelpList decode and
 * encode through this type's Read and Write. It has seven fields: a nested
 * StoreGuildHelpSimpleBean, two strings, a byte, a 16-bit value and two 32-bit counts, at IDs 1 to
 * 7. Setters flag presence in __isset. Write emits flagged fields in ID order, and reference-typed
 * fields also need a non-null value. Read matches each incoming field by ID and exact wire type
 * until Stop, so a type mismatch drops the value instead of converting it. Fields the stream omits
 * keep whatever the instance already held.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class StoreGuildHelpBean : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Nested struct. Its encoding belongs to StoreGuildHelpSimpleBean's own Read and Write, which
    /// this class calls inside field 1.
    /// </summary>
    private StoreGuildHelpSimpleBean _simpleBean;
    private string _userName;
    /// <summary>
    /// Travels as the single-byte Thrift type Byte, so it must fit in one byte on both ends.
    /// </summary>
    private byte _avatarId;
    private string _avatarUrl;
    /// <summary>
    /// Travels as I16, so a peer that encodes this field as I32 has its value skipped on read.
    /// </summary>
    private short _carType;
    private int _finishCnt;
    private int _totalCnt;

    /// <summary>
    /// Presence flags, one per field. Write checks them, and for SimpleBean, UserName and AvatarUrl
    /// it also requires a non-null value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool simpleBean;
      public bool userName;
      public bool avatarId;
      public bool avatarUrl;
      public bool carType;
      public bool finishCnt;
      public bool totalCnt;
    }

    public StoreGuildHelpBean() {
    }

    public StoreGuildHelpSimpleBean SimpleBean
    {
      get
      {
        return _simpleBean;
      }
      set
      {
        __isset.simpleBean = true;
        this._simpleBean = value;
      }
    }

    public string UserName
    {
      get
      {
        return _userName;
      }
      set
      {
        __isset.userName = true;
        this._userName = value;
      }
    }

    public byte AvatarId
    {
      get
      {
        return _avatarId;
      }
      set
      {
        __isset.avatarId = true;
        this._avatarId = value;
      }
    }

    public string AvatarUrl
    {
      get
      {
        return _avatarUrl;
      }
      set
      {
        __isset.avatarUrl = true;
        this._avatarUrl = value;
      }
    }

    public short CarType
    {
      get
      {
        return _carType;
      }
      set
      {
        __isset.carType = true;
        this._carType = value;
      }
    }

    public int FinishCnt
    {
      get
      {
        return _finishCnt;
      }
      set
      {
        __isset.finishCnt = true;
        this._finishCnt = value;
      }
    }

    public int TotalCnt
    {
      get
      {
        return _totalCnt;
      }
      set
      {
        __isset.totalCnt = true;
        this._totalCnt = value;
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
        // As long as each field's type matches, the fields can come in any order. Unknown IDs go
        // to default and are skipped, so fields a peer adds do not break decoding.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh nested instance is created before reading so that its Read fills an empty
              // object. A repeated field 1 therefore replaces the earlier SimpleBean instead of
              // merging into it.
              SimpleBean = new StoreGuildHelpSimpleBean();
              SimpleBean.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              UserName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The check is for Byte exactly. Any other type under ID 3 is skipped, leaving
            // AvatarId and its flag as before.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              AvatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarType = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // FinishCnt and TotalCnt are read independently. Nothing here relates one to the other
            // or checks their ranges.
            if (field.Type == Thrift.Protocol.TType.I32) {
              FinishCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TotalCnt = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreGuildHelpBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // SimpleBean is written through its own Write between this field's begin and end calls, so
      // the nested struct carries its own Stop marker inside field 1.
      if (SimpleBean != null && __isset.simpleBean) {
        field.Name = "simpleBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SimpleBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Strings need both checks: an assigned null raises the flag but has nothing to write, so
      // the field is left out.
      if (UserName != null && __isset.userName) {
        field.Name = "userName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserName);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields are guarded only by their flags. For example, an assigned AvatarId of 0
      // is written, while an unassigned one is not.
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(AvatarId);
        oprot.WriteFieldEnd();
      }
      if (AvatarUrl != null && __isset.avatarUrl) {
        field.Name = "avatarUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarUrl);
        oprot.WriteFieldEnd();
      }
      // Written with WriteI16 to match the I16 type that Read expects for ID 5. A different width
      // here would make the reader skip the field.
      if (__isset.carType) {
        field.Name = "carType";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarType);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishCnt) {
        field.Name = "finishCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinishCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalCnt) {
        field.Name = "totalCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalCnt);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes this nested struct, which lets the list reader in the response
      // types move on to the next element.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreGuildHelpBean(");
      __sb.Append("SimpleBean: ");
      // A null SimpleBean prints as <null>, while a null string property appends nothing, and
      // unset numbers print as 0.
      __sb.Append(SimpleBean== null ? "<null>" : SimpleBean.ToString());
      __sb.Append(",UserName: ");
      __sb.Append(UserName);
      __sb.Append(",AvatarId: ");
      __sb.Append(AvatarId);
      __sb.Append(",AvatarUrl: ");
      __sb.Append(AvatarUrl);
      __sb.Append(",CarType: ");
      __sb.Append(CarType);
      __sb.Append(",FinishCnt: ");
      __sb.Append(FinishCnt);
      __sb.Append(",TotalCnt: ");
      __sb.Append(TotalCnt);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
