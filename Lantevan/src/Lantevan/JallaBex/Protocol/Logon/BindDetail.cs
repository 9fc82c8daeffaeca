/*
 * Carries three optional string codes through Thrift as fields 1 to 3. Each setter raises its
 * __isset flag. Write emits a string only when it is both non-null and flagged. Read restores
 * fields through the setters, so a decoded instance re-serializes with the same fields.
 * LogonResponse nests this struct as its field 4.
 */
namespace Lantevan.jallabex.protocol.Logon
{

  [System.Serializable]
  public class BindDetail : Thrift.Protocol.TBase
  {
    private string _facebookCode;
    private string _googlePlusCode;
    private string _gameCenterCode;

    /// <summary>
    /// One flag per code. A setter raises it even for a null value, but Write still leaves a null
    /// code out, so the flag alone does not guarantee output.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool facebookCode;
      public bool googlePlusCode;
      public bool gameCenterCode;
    }

    public BindDetail() {
    }

    public string FacebookCode
    {
      get
      {
        return _facebookCode;
      }
      set
      {
        __isset.facebookCode = true;
        this._facebookCode = value;
      }
    }

    public string GooglePlusCode
    {
      get
      {
        return _googlePlusCode;
      }
      set
      {
        __isset.googlePlusCode = true;
        this._googlePlusCode = value;
      }
    }

    public string GameCenterCode
    {
      get
      {
        return _gameCenterCode;
      }
      set
      {
        __isset.gameCenterCode = true;
        this._gameCenterCode = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Values are not cleared beforehand, so reading into a reused instance keeps any codes the
      // stream omits.
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Each known ID expects a String. Other types under those IDs, and any other ID, are
        // skipped so the reader stays aligned.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              FacebookCode = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              GooglePlusCode = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              GameCenterCode = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BindDetail");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: with only the second code set to a non-null string, Write emits field 2 and the
      // stop marker; a code set to null produces nothing.
      if (FacebookCode != null && __isset.facebookCode) {
        field.Name = "facebookCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookCode);
        oprot.WriteFieldEnd();
      }
      if (GooglePlusCode != null && __isset.googlePlusCode) {
        field.Name = "googlePlusCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GooglePlusCode);
        oprot.WriteFieldEnd();
      }
      if (GameCenterCode != null && __isset.gameCenterCode) {
        field.Name = "gameCenterCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameCenterCode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Null codes append nothing, so an empty instance prints its labels with no values after them.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("BindDetail(");
      __sb.Append("FacebookCode: ");
      __sb.Append(FacebookCode);
      __sb.Append(",GooglePlusCode: ");
      __sb.Append(GooglePlusCode);
      __sb.Append(",GameCenterCode: ");
      __sb.Append(GameCenterCode);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
