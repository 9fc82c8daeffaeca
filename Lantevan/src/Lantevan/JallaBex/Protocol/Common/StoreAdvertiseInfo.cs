/*
 * Carries one optional string, TxtPop, as Thrift field 1. The setter marks the field present,
 * Write sends it only when it is present and non-null, and Read fills it only when field 1 arrives
 * with the string wire type.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class StoreAdvertiseInfo : Thrift.Protocol.TBase
  {
    private string _txtPop;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      /// <summary>
      /// Becomes true on any assignment through TxtPop, null included; no code in this class resets
      /// it to false.
      /// </summary>
      public bool txtPop;
    }

    public StoreAdvertiseInfo() {
    }

    public string TxtPop
    {
      get
      {
        return _txtPop;
      }
      set
      {
        __isset.txtPop = true;
        this._txtPop = value;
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
            // A field 1 with any other wire type is skipped, leaving TxtPop and its flag as they
            // were.
            if (field.Type == Thrift.Protocol.TType.String) {
              TxtPop = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreAdvertiseInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks matter: assigning null sets the flag, yet a null string is left out rather
      // than written.
      if (TxtPop != null && __isset.txtPop) {
        field.Name = "txtPop";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TxtPop);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreAdvertiseInfo(");
      __sb.Append("TxtPop: ");
      // A null TxtPop appends nothing, so the text reads "TxtPop: )".
      __sb.Append(TxtPop);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
