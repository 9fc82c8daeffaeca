/*
 * Carries a chat message as a Thrift struct of eight optional fields numbered 1 to 8: a sequence
 * number, a sender struct, text, a replay struct, _id, a second sender struct, message text and an
 * int sender ID. Every setter raises its __isset flag, and Read assigns through those setters, so
 * parsed fields become flagged. Write emits fields in ID order, skipping unflagged ones and null
 * references. The nested IMUser and SharedReplayInfo structs read and write themselves on the same
 * protocol.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ChatMessage : Thrift.Protocol.TBase
  {
    private long _seqNum;
    private Lantevan.JallaBex.Protocol.Common.IMUser _senderInfo;
    private string _text;
    private Lantevan.JallaBex.Protocol.Common.SharedReplayInfo _replayInfo;
    private long __id;
    private Lantevan.JallaBex.Protocol.Common.IMUser _sender;
    private string _message;
    private int _senderID;

    /// <summary>
    /// Flags are per property and are only ever set to true within this class, so a reused instance
    /// keeps the flags from earlier input after another Read.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool seqNum;
      public bool senderInfo;
      public bool text;
      public bool replayInfo;
      public bool _id;
      public bool sender;
      public bool message;
      public bool senderID;
    }

    public ChatMessage() {
    }

    public long seqNum
    {
      get
      {
        return _seqNum;
      }
      set
      {
        __isset.seqNum = true;
        this._seqNum = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.IMUser senderInfo
    {
      get
      {
        return _senderInfo;
      }
      set
      {
        __isset.senderInfo = true;
        this._senderInfo = value;
      }
    }

    public string text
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

    public Lantevan.JallaBex.Protocol.Common.SharedReplayInfo replayInfo
    {
      get
      {
        return _replayInfo;
      }
      set
      {
        __isset.replayInfo = true;
        this._replayInfo = value;
      }
    }

    /// <summary>
    /// Backed by the field __id; the property _id and the Isset member _id share a name but are
    /// different members.
    /// </summary>
    public long _id
    {
      get
      {
        return __id;
      }
      set
      {
        __isset._id = true;
        this.__id = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.IMUser Sender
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

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }

    public int SenderID
    {
      get
      {
        return _senderID;
      }
      set
      {
        __isset.senderID = true;
        this._senderID = value;
      }
    }

    /// <summary>
    /// Parses field by field until Stop. Each case checks the wire type before reading, and a
    /// mismatched type or any ID outside 1 to 8 is skipped whole. Nothing is reset first, so fields
    /// absent from the input keep whatever the object already held.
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
            if (field.Type == Thrift.Protocol.TType.I64) {
              // A 64-bit read: seqNum and _id use I64 while SenderID uses I32, and if the stream
              // sends a different width for one of them, that field is skipped.
              seqNum = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each occurrence builds a new IMUser and lets it consume its own nested fields, so
              // a repeated field 2 replaces the earlier sender info.
              senderInfo = new Lantevan.JallaBex.Protocol.Common.IMUser();
              senderInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              text = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // SharedReplayInfo reads its whole nested struct from the same stream before the
              // loop resumes here.
              replayInfo = new Lantevan.JallaBex.Protocol.Common.SharedReplayInfo();
              replayInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I64) {
              _id = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Field 6 is another IMUser, parsed independently of field 2, and both may be
              // present at once.
              Sender = new Lantevan.JallaBex.Protocol.Common.IMUser();
              Sender.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // Message is read the same way as text but into a separate property; the two are never
            // merged.
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SenderID = iprot.ReadI32();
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

    /// <summary>
    /// Reuses one TField, overwriting Name, Type and ID before each WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChatMessage");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // seqNum has no null case, so a flagged 0 is still written.
      if (__isset.seqNum) {
        field.Name = "seqNum";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(seqNum);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and the flag, so setting senderInfo to null
      // flags it but omits field 2.
      if (senderInfo != null && __isset.senderInfo) {
        field.Name = "senderInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        senderInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (text != null && __isset.text) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(text);
        oprot.WriteFieldEnd();
      }
      if (replayInfo != null && __isset.replayInfo) {
        field.Name = "replayInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        replayInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The wire name is _id, matching the property rather than the backing field __id.
      if (__isset._id) {
        field.Name = "_id";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(_id);
        oprot.WriteFieldEnd();
      }
      if (Sender != null && __isset.sender) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      // The last field is the I32 SenderID; WriteFieldStop follows to close the struct.
      if (__isset.senderID) {
        field.Name = "senderID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SenderID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all eight properties regardless of their flags, so unset numbers appear as 0. Null
    /// structs show &lt;null&gt;, while null strings append nothing.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChatMessage(");
      __sb.Append("seqNum: ");
      __sb.Append(seqNum);
      __sb.Append(",senderInfo: ");
      __sb.Append(senderInfo== null ? "<null>" : senderInfo.ToString());
      __sb.Append(",text: ");
      __sb.Append(text);
      __sb.Append(",replayInfo: ");
      __sb.Append(replayInfo== null ? "<null>" : replayInfo.ToString());
      __sb.Append(",_id: ");
      __sb.Append(_id);
      __sb.Append(",Sender: ");
      __sb.Append(Sender== null ? "<null>" : Sender.ToString());
      __sb.Append(",Message: ");
      __sb.Append(Message);
      __sb.Append(",SenderID: ");
      __sb.Append(SenderID);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
