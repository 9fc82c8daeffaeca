/*
 * Serializes a request made of a list of VerifyPara structs (field 1) and a bool Consume (field
 * 2). Each setter flags presence. Read rebuilds the list one element at a time, passing each
 * element to its own Read, and Write emits the list header and then asks each element to write
 * itself. Both fields are optional on the wire and are written only when flagged, and the list
 * must also be non-null.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestVerifyIAP : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<VerifyPara> _paras;
    private bool _consume;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool paras;
      public bool consume;
    }

    public RequestVerifyIAP() {
    }

    public System.Collections.Generic.List<VerifyPara> Paras
    {
      get
      {
        return _paras;
      }
      set
      {
        // The list reference is stored as given, so later changes to the caller's list show up in
        // what Write sends.
        __isset.paras = true;
        this._paras = value;
      }
    }

    public bool Consume
    {
      get
      {
        return _consume;
      }
      set
      {
        __isset.consume = true;
        this._consume = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one, so when field 1 is repeated, only the
                // elements from its last occurrence remain.
                Paras = new System.Collections.Generic.List<VerifyPara>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The loop count comes from the list header; for a header with count 3, exactly
                // three VerifyPara structs are read before ReadListEnd.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  VerifyPara _elem3;
                  _elem3 = new VerifyPara();
                  _elem3.Read(iprot);
                  Paras.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Consume = iprot.ReadBool();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestVerifyIAP");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Paras != null && __isset.paras) {
        field.Name = "paras";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and Paras.Count. Every element must be non-null,
          // since each one writes itself, and an empty list still writes a header with count 0.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Paras.Count));
          foreach (VerifyPara _iter4 in Paras)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.consume) {
        field.Name = "consume";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Consume);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestVerifyIAP(");
      __sb.Append("Paras: ");
      // Appends the list object rather than its elements, so the contents do not appear.
      __sb.Append(Paras);
      __sb.Append(",Consume: ");
      __sb.Append(Consume);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
