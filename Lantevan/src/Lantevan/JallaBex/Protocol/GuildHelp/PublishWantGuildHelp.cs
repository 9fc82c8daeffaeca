/*
 * Wraps one StoreGuildHelpSimpleBean as field 1 of a Thrift struct. Read builds a new bean and
 * lets it read its own fields from the same protocol; Write sends it only when the property has
 * been assigned and is not null, so an empty instance serialises as a struct holding only the stop
 * marker.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class PublishWantGuildHelp : Thrift.Protocol.TBase
  {
    private StoreGuildHelpSimpleBean _simpleBean;

    /// <summary>
    /// Raised by the setter even for null; Read does not lower it.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool simpleBean;
    }

    public PublishWantGuildHelp() {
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
              // Creating the bean before reading means a second field 1 in the stream discards the
              // first bean entirely.
              SimpleBean = new StoreGuildHelpSimpleBean();
              SimpleBean.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishWantGuildHelp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The null test matters because SimpleBean = null still raises the mark; without it the
      // nested Write would run on null.
      if (SimpleBean != null && __isset.simpleBean) {
        field.Name = "simpleBean";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SimpleBean.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PublishWantGuildHelp(");
      __sb.Append("SimpleBean: ");
      // Null is shown as "<null>" because calling ToString on a null bean would throw.
      __sb.Append(SimpleBean== null ? "<null>" : SimpleBean.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
