/*
 * Carries a single integer count for a response and reads or writes it as field 1 of a Thrift
 * struct. The setter marks the value present, and Write emits it only when it is marked. Read
 * fills it through the setter, so a received value is marked present too.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspPraiseCar : Thrift.Protocol.TBase
  {
    private int _praiseNum;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool praiseNum;
    }

    public RspPraiseCar() {
    }

    public int PraiseNum
    {
      get
      {
        return _praiseNum;
      }
      set
      {
        __isset.praiseNum = true;
        this._praiseNum = value;
      }
    }

    /// <summary>
    /// Stops at the Stop marker. A field 1 of a type other than I32, or any other ID, is skipped.
    /// If field 1 never arrives, PraiseNum keeps its earlier value and flag.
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
              PraiseNum = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspPraiseCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An instance whose PraiseNum was never assigned writes an empty struct, while one assigned
      // 0 writes the 0.
      if (__isset.praiseNum) {
        field.Name = "praiseNum";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PraiseNum);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspPraiseCar(");
      __sb.Append("PraiseNum: ");
      __sb.Append(PraiseNum);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
