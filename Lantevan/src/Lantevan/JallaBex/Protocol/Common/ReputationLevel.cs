/*
 * Carries a reputation pair, tier and level, as two Thrift byte fields with IDs 1 and 2. Each
 * property setter records presence in __isset. Read assigns through those setters, and Write sends
 * only the fields whose flag is set. A decoded message therefore re-encodes with the same fields
 * present, while a new instance writes an empty struct.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class ReputationLevel : Thrift.Protocol.TBase
  {
    private byte _tier;
    private byte _level;

    /// <summary>
    /// These are presence flags. An unset field is left out by Write, even though its getter reads
    /// 0.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tier;
      public bool level;
    }

    public ReputationLevel() {
    }

    public byte Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public byte Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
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
            // Field 1 is accepted only when it is typed Byte. Any other type is skipped, and Tier
            // and its flag stay untouched.
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Level = iprot.ReadByte();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReputationLevel");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Setting Tier to 0 still raises the flag, so 0 goes on the wire. Never assigning Tier means
      // field 1 is not written at all.
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Level);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints both values whether or not they were set, so an unset field shows as 0, for example
    /// "ReputationLevel(Tier: 0,Level: 3)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReputationLevel(");
      __sb.Append("Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
