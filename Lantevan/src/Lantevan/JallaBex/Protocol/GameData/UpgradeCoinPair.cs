/*
 * Holds one 32-bit gold amount and converts it to and from a Thrift struct whose only field is id
 * 1 of type I32. Assigning Gold through the property marks it present in __isset, and Write emits
 * the field only when that mark is set, so a freshly built instance writes an empty struct. Read
 * fills the property from field 1 and consumes and drops every other field.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class UpgradeCoinPair : Thrift.Protocol.TBase
  {
    private int _gold;

    /// <summary>
    /// Presence marks: the Gold setter raises the flag and nothing here lowers it, so a Read that
    /// finds no field 1 leaves the earlier value and flag in place.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool gold;
    }

    public UpgradeCoinPair() {
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The Stop type ends the field list; without this break the loop would keep reading past
        // the struct into whatever follows in the stream.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              // A field 1 with a type other than I32 is read past and dropped, leaving Gold and
              // its flag as they were.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpgradeCoinPair");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An unset Gold is left out rather than sent as 0, while Gold = 0 assigned explicitly is
      // sent as 0.
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UpgradeCoinPair(");
      __sb.Append("Gold: ");
      // The value is shown even when unset, so 0 here can mean either an unset field or an
      // explicit 0.
      __sb.Append(Gold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
