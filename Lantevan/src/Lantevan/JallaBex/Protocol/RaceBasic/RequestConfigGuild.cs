/*
 * Carries a guild configuration request: proclaim text, a permit flag, a short logo id and a
 * nested ReputationLevel. Read decodes it from a Thrift protocol through the property setters,
 * which raise the __isset flags. Write emits each field only when its flag is raised, and for the
 * string and struct fields only when the value is also non-null. Fields come back with the same
 * IDs and types they were written with, so a round trip keeps which fields were present. ToString
 * shows every value regardless of presence.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestConfigGuild : Thrift.Protocol.TBase
  {
    private string _proclaim;
    private bool _needPermit;
    private short _logoId;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _baseRepuLevel;

    /// <summary>
    /// Presence flags, one per field. The setters raise them and Write reads them; nothing here
    /// lowers them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool proclaim;
      public bool needPermit;
      public bool logoId;
      public bool baseRepuLevel;
    }

    public RequestConfigGuild() {
    }

    public string Proclaim
    {
      get
      {
        return _proclaim;
      }
      set
      {
        // Assigning null still raises the flag. Write then leaves the field out because it also
        // checks for null.
        __isset.proclaim = true;
        this._proclaim = value;
      }
    }

    public bool NeedPermit
    {
      get
      {
        return _needPermit;
      }
      set
      {
        __isset.needPermit = true;
        this._needPermit = value;
      }
    }

    public short LogoId
    {
      get
      {
        return _logoId;
      }
      set
      {
        __isset.logoId = true;
        this._logoId = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel BaseRepuLevel
    {
      get
      {
        return _baseRepuLevel;
      }
      set
      {
        __isset.baseRepuLevel = true;
        this._baseRepuLevel = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Consumes fields until Stop. A field whose ID is unknown, or whose type differs from the
      // expected one, is skipped and leaves the current value and flag untouched.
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
              Proclaim = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NeedPermit = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I16) {
              LogoId = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh ReputationLevel is assigned before reading, so any earlier instance is
              // replaced rather than merged, and the flag is raised even if the nested read then
              // fails.
              BaseRepuLevel = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              BaseRepuLevel.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestConfigGuild");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block overwrites its name, type and ID before
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions must hold. A flagged but null Proclaim is omitted instead of being written
      // as an empty string.
      if (Proclaim != null && __isset.proclaim) {
        field.Name = "proclaim";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Proclaim);
        oprot.WriteFieldEnd();
      }
      if (__isset.needPermit) {
        field.Name = "needPermit";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NeedPermit);
        oprot.WriteFieldEnd();
      }
      if (__isset.logoId) {
        field.Name = "logoId";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(LogoId);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own fields and stop marker between this field's begin and
      // end.
      if (BaseRepuLevel != null && __isset.baseRepuLevel) {
        field.Name = "baseRepuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        BaseRepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // A null Proclaim appends nothing after its label, while a null BaseRepuLevel is shown as
      // <null>.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestConfigGuild(");
      __sb.Append("Proclaim: ");
      __sb.Append(Proclaim);
      __sb.Append(",NeedPermit: ");
      __sb.Append(NeedPermit);
      __sb.Append(",LogoId: ");
      __sb.Append(LogoId);
      __sb.Append(",BaseRepuLevel: ");
      __sb.Append(BaseRepuLevel== null ? "<null>" : BaseRepuLevel.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
