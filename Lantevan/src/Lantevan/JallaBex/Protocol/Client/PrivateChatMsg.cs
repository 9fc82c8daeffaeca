/*
 * Wraps one optional string, Text, as Thrift field 1, and is the element type PrivateChatCache
 * reads and writes inside its lists. Text counts as present only after its setter runs, which Read
 * does when field 1 arrives as a string.
 */
namespace Lantevan.JallaBex.Protocol.Client
{

  [System.Serializable]
  public class PrivateChatMsg : Thrift.Protocol.TBase
  {
    private string _text;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool text;
    }

    public PrivateChatMsg() {
    }

    public string Text
    {
      get
      {
        return _text;
      }
      set
      {
        // This flag, together with a non-null value, decides whether Write emits the field.
        __isset.text = true;
        this._text = value;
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
            // A field 1 sent with another type is skipped, so Text and its flag keep their
            // previous values.
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PrivateChatMsg");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A message with no text writes only the stop marker, and reading that back leaves Text null
      // and unflagged.
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("PrivateChatMsg(");
      __sb.Append("Text: ");
      // A null Text appends nothing, giving "PrivateChatMsg(Text: )".
      __sb.Append(Text);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
