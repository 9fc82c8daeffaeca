/*
 * Holds one instant-message record and moves it to and from a Thrift protocol stream, using field
 * IDs 1 to 9. Every property setter raises the matching flag in __isset. Write emits only flagged
 * fields, and string fields and the nested IMUser also need a non-null value. Read walks the
 * incoming fields until Stop, keeps each one whose ID and wire type match, skips the rest, and
 * flags what it keeps by assigning through the setters. Field 7 is a nested IMUser that is read
 * and written by that class's own methods.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class IMMessage : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Backing values start at the type default (0, CommonMessage for _type, or null) and stay
    /// there until a setter or Read assigns them; only the setters change the matching __isset
    /// flag.
    /// </summary>
    private IMMessageType _type;
    private string _sender;
    private string _text;
    private long _messageId;
    private string _messageContent;
    private string _time;
    private IMUser _userInfo;
    private string _channel;
    private int _receiver;

    /// <summary>
    /// Public presence flags, one per field, all false on construction. Clearing a flag here drops
    /// the field from Write while its value stays readable through the property.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool type;
      public bool sender;
      public bool text;
      public bool messageId;
      public bool messageContent;
      public bool time;
      public bool userInfo;
      public bool channel;
      public bool receiver;
    }

    public IMMessage() {
    }

    public IMMessageType Type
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

    public string Sender
    {
      get
      {
        return _sender;
      }
      set
      {
        __isset.sender = true;
        this._sender = value;
      }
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

    public long messageId
    {
      get
      {
        return _messageId;
      }
      set
      {
        __isset.messageId = true;
        this._messageId = value;
      }
    }

    public string messageContent
    {
      get
      {
        return _messageContent;
      }
      set
      {
        __isset.messageContent = true;
        this._messageContent = value;
      }
    }

    public string time
    {
      get
      {
        return _time;
      }
      set
      {
        __isset.time = true;
        this._time = value;
      }
    }

    /// <summary>
    /// The setter stores the given IMUser reference as is; setting null still raises the flag, but
    /// Write then omits field 7 because of its null check.
    /// </summary>
    public IMUser userInfo
    {
      get
      {
        return _userInfo;
      }
      set
      {
        __isset.userInfo = true;
        this._userInfo = value;
      }
    }

    public string channel
    {
      get
      {
        return _channel;
      }
      set
      {
        __isset.channel = true;
        this._channel = value;
      }
    }

    public int Receiver
    {
      get
      {
        return _receiver;
      }
      set
      {
        __isset.receiver = true;
        this._receiver = value;
      }
    }

    /// <summary>
    /// Fills this instance from the struct at the protocol's position, consuming through its Stop
    /// and ReadStructEnd. Fields missing from the input keep their previous values and flags, since
    /// nothing is reset first, and a repeated ID overwrites the earlier value. Example: if field 3
    /// arrives as I32 instead of String, it is skipped and Text keeps its old value.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit value, so a number outside IMMessageType, say 7, is
              // stored without error as an unnamed enum value.
              Type = (IMMessageType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Sender = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I64) {
              messageId = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              messageContent = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              time = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new IMUser replaces any earlier one, and its Read consumes the nested struct up
              // to its own Stop, so this loop resumes at the next outer field.
              userInfo = new IMUser();
              userInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              channel = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Receiver = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by wire type rather than rejected, so input carrying fields
          // beyond 9 still parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for matched and skipped fields alike, closing every ReadFieldBegin that was not
        // Stop.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order, then the Stop marker. One TField instance is
    /// reused: its name, type and ID are overwritten before each WriteFieldBegin, so a new field
    /// must set all three.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IMMessage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields are gated only by their flag, so an explicitly set 0 is still written.
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a value and a flag: assigning null raises the flag yet leaves
      // the field out, so a reader sees sender as absent.
      if (Sender != null && __isset.sender) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sender);
        oprot.WriteFieldEnd();
      }
      if (Text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      if (__isset.messageId) {
        field.Name = "messageId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(messageId);
        oprot.WriteFieldEnd();
      }
      if (messageContent != null && __isset.messageContent) {
        field.Name = "messageContent";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(messageContent);
        oprot.WriteFieldEnd();
      }
      if (time != null && __isset.time) {
        field.Name = "time";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(time);
        oprot.WriteFieldEnd();
      }
      // The nested IMUser writes its own header, flagged fields and Stop between this field's
      // begin and end.
      if (userInfo != null && __isset.userInfo) {
        field.Name = "userInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        userInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (channel != null && __isset.channel) {
        field.Name = "channel";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(channel);
        oprot.WriteFieldEnd();
      }
      if (__isset.receiver) {
        field.Name = "receiver";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Receiver);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every field whatever its flag; null strings append nothing, while a null userInfo is
    /// shown as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("IMMessage(");
      __sb.Append("Type: ");
      __sb.Append(Type);
      __sb.Append(",Sender: ");
      __sb.Append(Sender);
      __sb.Append(",Text: ");
      __sb.Append(Text);
      __sb.Append(",messageId: ");
      __sb.Append(messageId);
      __sb.Append(",messageContent: ");
      __sb.Append(messageContent);
      __sb.Append(",time: ");
      __sb.Append(time);
      __sb.Append(",userInfo: ");
      __sb.Append(userInfo== null ? "<null>" : userInfo.ToString());
      __sb.Append(",channel: ");
      __sb.Append(channel);
      __sb.Append(",Receiver: ");
      __sb.Append(Receiver);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
