/*
 * Defines ReqImpeach as a Thrift struct with three optional fields: an ImpeachType at ID 1, an int
 * at ID 2 and a string at ID 3. Each property setter also raises the matching flag in __isset, and
 * Write sends only flagged fields, so a field assigned even its default value is sent while a
 * field never assigned is left out. Read assigns values through those same setters, so a decoded
 * instance flags exactly the fields found on the wire with the expected type.
 */
namespace Lantevan.Jallabex.Protocol.Manage
{

  [System.Serializable]
  public class ReqImpeach : Thrift.Protocol.TBase
  {
    private ImpeachType _type;
    private int _userId;
    private string _content;

    /// <summary>
    /// These are presence flags: the setters raise them and Write checks them, so writing to the
    /// private backing fields directly would leave a value unsent.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool type;
      public bool userId;
      public bool content;
    }

    public ReqImpeach() {
    }

    public ImpeachType Type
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

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public string Content
    {
      get
      {
        return _content;
      }
      set
      {
        __isset.content = true;
        this._content = value;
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
            // If a field has the right ID but the wrong wire type, it is skipped rather than read,
            // and its flag stays clear.
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any i32, so a value such as 7 becomes an ImpeachType that has no
              // named member.
              Type = (ImpeachType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Content = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqImpeach");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // Content is written only when it is both flagged and non-null, so assigning null raises the
      // flag but still leaves field 3 out.
      if (Content != null && __isset.content) {
        field.Name = "content";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Content);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// All three properties are printed whether or not they are flagged, so an unset instance shows
    /// Type as Unknown, UserId as 0 and Content as nothing, because appending a null string adds no
    /// text.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqImpeach(");
      __sb.Append("Type: ");
      __sb.Append(Type);
      __sb.Append(",UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Content: ");
      __sb.Append(Content);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
