/*
 * Carries one integer remaining duration as field 1 of a Thrift struct. Its setter flags the value
 * as present, Write emits it only when flagged, and Read restores it through the setter so a
 * received value is flagged too.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspVideoAssemblySpeedUp : Thrift.Protocol.TBase
  {
    private int _leftDuration;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool leftDuration;
    }

    public RspVideoAssemblySpeedUp() {
    }

    public int LeftDuration
    {
      get
      {
        return _leftDuration;
      }
      set
      {
        __isset.leftDuration = true;
        this._leftDuration = value;
      }
    }

    /// <summary>
    /// A field 1 that is not I32, and every other ID, is skipped. If no field 1 arrives,
    /// LeftDuration keeps its earlier value.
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
              LeftDuration = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspVideoAssemblySpeedUp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A value never assigned is omitted, so a receiver sees the field as absent rather than as
      // 0. An explicit 0 set through the property is still written.
      if (__isset.leftDuration) {
        field.Name = "leftDuration";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeftDuration);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspVideoAssemblySpeedUp(");
      __sb.Append("LeftDuration: ");
      __sb.Append(LeftDuration);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
