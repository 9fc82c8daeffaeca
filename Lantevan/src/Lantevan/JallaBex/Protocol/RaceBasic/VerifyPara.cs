/*
 * Carries two strings, a signature and the data it signs, as a Thrift struct with field IDs 1 and
 * 2. Each property setter also raises its flag in __isset, and Read assigns through those setters.
 * Write emits a field only when its flag is up and its value is not null, then closes the struct
 * with a stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class VerifyPara : Thrift.Protocol.TBase
  {
    private string _signature;
    private string _signedData;

    /// <summary>
    /// A new object has both flags false, so Write then emits only the stop marker.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool signature;
      public bool signedData;
    }

    public VerifyPara() {
    }

    public string Signature
    {
      get
      {
        return _signature;
      }
      set
      {
        __isset.signature = true;
        this._signature = value;
      }
    }

    public string SignedData
    {
      get
      {
        return _signedData;
      }
      set
      {
        __isset.signedData = true;
        this._signedData = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker ends the struct. Without this check the loop would read past it into
        // whatever follows on the stream.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with the right ID but a different wire type is skipped, leaving the property
            // and its flag unchanged.
            if (field.Type == Thrift.Protocol.TType.String) {
              Signature = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              SignedData = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their wire type, so input that carries extra fields can
          // still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VerifyPara");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Assigning null still raises the flag, so the null test is what keeps a null string off the
      // wire.
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      if (SignedData != null && __isset.signedData) {
        field.Name = "signedData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SignedData);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("VerifyPara(");
      __sb.Append("Signature: ");
      __sb.Append(Signature);
      __sb.Append(",SignedData: ");
      __sb.Append(SignedData);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
