/*
 * Carries two optional strings as fields 1 and 2 of a Thrift struct. Setters mark presence in
 * __isset, and Write needs both the flag and a non-null value, so assigning null marks the field
 * set yet still leaves it off the wire. Read skips unknown IDs and any field whose wire type is
 * not String, and loops until the Stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class TextProclaim : Thrift.Protocol.TBase
  {
    private string _text;
    private string _url;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool text;
      public bool url;
    }

    public TextProclaim() {
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        __isset.text = true;
        this._text = value;
      }
    }

    public string Url
    {
      get
      {
        return _url;
      }
      set
      {
        __isset.url = true;
        this._url = value;
      }
    }

    /// <summary>
    /// Reading does not clear earlier values: a string missing from the stream keeps its previous
    /// content and flag.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TextProclaim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed, because after Text = null the flag alone would be true while there
      // is no string to write.
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// StringBuilder.Append adds nothing for a null string, so an unset Text shows as "Text: " with
    /// no value; the flags are not consulted here.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TextProclaim(");
      __sb.Append("Text: ");
      __sb.Append(Text);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
