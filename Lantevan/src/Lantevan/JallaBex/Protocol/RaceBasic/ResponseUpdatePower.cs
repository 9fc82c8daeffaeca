/*
 * Carries one 32-bit CurrentPower as Thrift field 1. The setter marks presence in __isset, Read
 * fills the value through that setter, and Write emits the field only when the flag is set. So an
 * assigned 0 is sent, and an unassigned value is left out.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseUpdatePower : Thrift.Protocol.TBase
  {
    private int _currentPower;

    /// <summary>
    /// Becomes true on the first assignment to CurrentPower and stays true.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentPower;
    }

    public ResponseUpdatePower() {
    }

    public int CurrentPower
    {
      get
      {
        return _currentPower;
      }
      set
      {
        __isset.currentPower = true;
        this._currentPower = value;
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
          // Only an I32 fills CurrentPower. Any other type under ID 1, or any other ID, is
          // skipped, and a repeated ID 1 overwrites the earlier value.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentPower = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseUpdatePower");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Presence depends only on the flag. For example, a fresh instance writes only the stop
      // marker, while CurrentPower = 0 writes field 1 with 0.
      if (__isset.currentPower) {
        field.Name = "currentPower";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentPower);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseUpdatePower(");
      __sb.Append("CurrentPower: ");
      // Prints 0 when unset, so ToString alone cannot separate an unset value from an explicit 0.
      __sb.Append(CurrentPower);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
