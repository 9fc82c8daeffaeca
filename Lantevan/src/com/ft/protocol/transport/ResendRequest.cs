/*
 * Holds a resend request with an optional header and the integers from and to, and reads or writes
 * it through whatever Thrift protocol is passed in. Each property setter raises its flag in
 * __isset. Write emits only flagged fields, with ids 1 to 3, and then a stop marker. Read assigns
 * through the same setters, so after decoding a flag is true exactly for a field that arrived with
 * the expected wire type.
 */
namespace com.ft.protocol.transport
{

  [System.Serializable]
  public class ResendRequest : Thrift.Protocol.TBase
  {
    private Header _header;
    private int _from;
    private int _to;

    /// <summary>
    /// A field never assigned reads as 0 or null, stays unflagged and is left out of Write.
    /// Assigning From = 0 flags it, so 0 is written.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool header;
      public bool from;
      public bool to;
    }

    public ResendRequest() {
    }

    public Header Header
    {
      get
      {
        return _header;
      }
      set
      {
        __isset.header = true;
        this._header = value;
      }
    }

    public int From
    {
      get
      {
        return _from;
      }
      set
      {
        __isset.from = true;
        this._from = value;
      }
    }

    public int To
    {
      get
      {
        return _to;
      }
      set
      {
        __isset.to = true;
        this._to = value;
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
            // A field whose wire type differs from the expected one, such as id 2 arriving as a
            // string, is skipped and its flag stays false.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Header = new Header();
              Header.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              From = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              To = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped whole, so extra fields on the wire do not stop decoding.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResendRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning Header = null still sets the flag, but the null check keeps the field off the
      // wire.
      if (Header != null && __isset.header) {
        field.Name = "header";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Header.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.from) {
        field.Name = "from";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(From);
        oprot.WriteFieldEnd();
      }
      if (__isset.to) {
        field.Name = "to";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(To);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResendRequest(");
      __sb.Append("Header: ");
      // From and To print 0 when unset, since ToString ignores the flags.
      __sb.Append(Header== null ? "<null>" : Header.ToString());
      __sb.Append(",From: ");
      __sb.Append(From);
      __sb.Append(",To: ");
      __sb.Append(To);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
