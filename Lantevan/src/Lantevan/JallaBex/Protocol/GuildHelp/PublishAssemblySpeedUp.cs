/*
 * Bundles a nested StoreGuildHelpSimpleBean with a new duration and a helper name, and converts
 * the three to and from Thrift fields 1 (struct), 2 (I32) and 3 (string). Setters raise __isset
 * marks; Write sends the duration whenever it is marked but sends the bean and the name only when
 * marked and non-null. Read decodes the bean by handing the same protocol to the bean's own Read,
 * which must consume the bean's whole struct so the outer loop resumes at the next field header.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class PublishAssemblySpeedUp : Thrift.Protocol.TBase
  {
    private StoreGuildHelpSimpleBean _mateBean;
    private int _newDuration;
    private string _helperName;

    /// <summary>
    /// Raised by the setters, including when null is assigned; nothing here clears them.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool mateBean;
      public bool newDuration;
      public bool helperName;
    }

    public PublishAssemblySpeedUp() {
    }

    public StoreGuildHelpSimpleBean MateBean
    {
      get
      {
        return _mateBean;
      }
      set
      {
        __isset.mateBean = true;
        this._mateBean = value;
      }
    }

    public int NewDuration
    {
      get
      {
        return _newDuration;
      }
      set
      {
        __isset.newDuration = true;
        this._newDuration = value;
      }
    }

    public string HelperName
    {
      get
      {
        return _helperName;
      }
      set
      {
        __isset.helperName = true;
        this._helperName = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh bean is created before reading, so a repeated field 1 replaces the earlier
              // bean instead of merging into it.
              MateBean = new StoreGuildHelpSimpleBean();
              MateBean.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NewDuration = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              // The setter marks the name present as soon as any string value is decoded for field
              // 3.
              HelperName = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishAssemblySpeedUp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning null to MateBean still raises its mark, so this null test is what keeps
      // MateBean.Write from being called on null.
      if (MateBean != null && __isset.mateBean) {
        field.Name = "mateBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        MateBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Being an int, the duration has no null case and is sent whenever marked, including a value
      // of 0.
      if (__isset.newDuration) {
        field.Name = "newDuration";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NewDuration);
        oprot.WriteFieldEnd();
      }
      // As with the bean, a name set to null stays marked, and the null test leaves the field out
      // instead of writing a null string.
      if (HelperName != null && __isset.helperName) {
        field.Name = "helperName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HelperName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishAssemblySpeedUp(");
      __sb.Append("MateBean: ");
      // The bean is null-checked because calling ToString on null would throw; the string field
      // needs no check, since appending a null string adds nothing.
      __sb.Append(MateBean== null ? "<null>" : MateBean.ToString());
      __sb.Append(",NewDuration: ");
      __sb.Append(NewDuration);
      __sb.Append(",HelperName: ");
      __sb.Append(HelperName);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
