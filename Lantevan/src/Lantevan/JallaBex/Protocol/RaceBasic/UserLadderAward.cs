/*
 * Holds an award type and an integer value as a Thrift struct, and converts it to and from a
 * Thrift protocol. The property setters raise flags in __isset. Write sends only flagged fields,
 * and Read sets those flags as it fills fields, so an object that was read writes back the same
 * fields it received.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class UserLadderAward : Thrift.Protocol.TBase
  {
    private Lantevan.JallaBex.Protocol.Common.AwardType _type;
    private int _value;

    /// <summary>
    /// Each flag becomes true the first time its property is set, including when Read sets it, and
    /// nothing here sets it back to false. A new instance has both flags false.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool type;
      public bool value;
    }

    public UserLadderAward() {
    }

    public Lantevan.JallaBex.Protocol.Common.AwardType type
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

    public int value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }

    /// <summary>
    /// Consumes fields until the Stop marker. Fields missing from the stream keep whatever value
    /// the object already had, because nothing is cleared first.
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
              // The cast from int to the enum does not check the number, so a value with no named
              // member is still stored and flagged.
              type = (Lantevan.JallaBex.Protocol.Common.AwardType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              value = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so a struct carrying extra field IDs still parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserLadderAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: with only value set to 5, this block is skipped and the stream holds field 2 with
      // 5, then Stop. Reading that back leaves type at its default and its flag false.
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)type);
        oprot.WriteFieldEnd();
      }
      if (__isset.value) {
        field.Name = "value";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserLadderAward(");
      __sb.Append("type: ");
      __sb.Append(type);
      __sb.Append(",value: ");
      __sb.Append(value);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
