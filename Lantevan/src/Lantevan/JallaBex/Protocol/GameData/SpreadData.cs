/*
 * Carries seven optional Thrift fields: four 32-bit integers under IDs 1 to 4 and three strings
 * under IDs 5 to 7. Each property setter marks its field in Isset. Write emits the marked fields
 * in ascending ID order and skips null strings, while Read assigns a property only when its ID
 * arrives with the expected wire type. ToString prints every property whether or not it was set.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class SpreadData : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Integer backing fields default to 0; without their Isset flags, a stored 0 could not be told
    /// apart from a field that was never received or set.
    /// </summary>
    private int _facebookLoginGold;
    private int _facebookLikeGold;
    private int _gameCenterLoginGold;
    private int _googlePlusLoginGold;
    private string _rateGameUrl;
    private string _facebookUrl;
    private string _facebookPageId;

    /// <summary>
    /// No code in this class clears these flags, so a property stays marked once assigned, even if
    /// it is later set back to 0 or null.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool facebookLoginGold;
      public bool facebookLikeGold;
      public bool gameCenterLoginGold;
      public bool googlePlusLoginGold;
      public bool rateGameUrl;
      public bool facebookUrl;
      public bool facebookPageId;
    }

    public SpreadData() {
    }

    public int FacebookLoginGold
    {
      get
      {
        return _facebookLoginGold;
      }
      set
      {
        // Marking happens on every assignment, including a value of 0, so an explicit 0 reaches
        // the wire.
        __isset.facebookLoginGold = true;
        this._facebookLoginGold = value;
      }
    }

    public int FacebookLikeGold
    {
      get
      {
        return _facebookLikeGold;
      }
      set
      {
        __isset.facebookLikeGold = true;
        this._facebookLikeGold = value;
      }
    }

    public int GameCenterLoginGold
    {
      get
      {
        return _gameCenterLoginGold;
      }
      set
      {
        __isset.gameCenterLoginGold = true;
        this._gameCenterLoginGold = value;
      }
    }

    public int GooglePlusLoginGold
    {
      get
      {
        return _googlePlusLoginGold;
      }
      set
      {
        __isset.googlePlusLoginGold = true;
        this._googlePlusLoginGold = value;
      }
    }

    public string RateGameUrl
    {
      get
      {
        return _rateGameUrl;
      }
      set
      {
        // Assigning null also sets the flag; the null check in Write then drops the field.
        __isset.rateGameUrl = true;
        this._rateGameUrl = value;
      }
    }

    public string FacebookUrl
    {
      get
      {
        return _facebookUrl;
      }
      set
      {
        __isset.facebookUrl = true;
        this._facebookUrl = value;
      }
    }

    public string FacebookPageId
    {
      get
      {
        return _facebookPageId;
      }
      set
      {
        __isset.facebookPageId = true;
        this._facebookPageId = value;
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
        // Dispatch is by field ID alone; the wire type is checked inside each case, so a
        // mismatched type is skipped instead of misread.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Example: an incoming field 1 of type I32 with value 50 sets FacebookLoginGold to
              // 50 and marks it present, so a later Write sends it back as field 1.
              FacebookLoginGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              FacebookLikeGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GameCenterLoginGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              GooglePlusLoginGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // If field 5 arrives as, say, an I32, it is skipped, and RateGameUrl keeps whatever
            // value and flag it already had.
            if (field.Type == Thrift.Protocol.TType.String) {
              RateGameUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              FacebookUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              FacebookPageId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1 to 7 is skipped, so fields this class does not know are tolerated.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      // Read never clears properties that are absent from the stream, so reading into a reused
      // object keeps the values it held before.
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SpreadData");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; Name, Type and ID are all reassigned before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Integer fields need only the flag: an unset FacebookLoginGold is omitted, while one set to
      // 0 is written as 0.
      if (__isset.facebookLoginGold) {
        field.Name = "facebookLoginGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FacebookLoginGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.facebookLikeGold) {
        field.Name = "facebookLikeGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FacebookLikeGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.gameCenterLoginGold) {
        field.Name = "gameCenterLoginGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GameCenterLoginGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.googlePlusLoginGold) {
        field.Name = "googlePlusLoginGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GooglePlusLoginGold);
        oprot.WriteFieldEnd();
      }
      // String fields need the flag and a non-null value; an empty string passes both checks and
      // is written.
      if (RateGameUrl != null && __isset.rateGameUrl) {
        field.Name = "rateGameUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RateGameUrl);
        oprot.WriteFieldEnd();
      }
      if (FacebookUrl != null && __isset.facebookUrl) {
        field.Name = "facebookUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookUrl);
        oprot.WriteFieldEnd();
      }
      if (FacebookPageId != null && __isset.facebookPageId) {
        field.Name = "facebookPageId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookPageId);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct whether zero or all seven fields were written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("SpreadData(");
      __sb.Append("FacebookLoginGold: ");
      // Unset integers print as 0 here, so this text cannot show which fields are present.
      __sb.Append(FacebookLoginGold);
      __sb.Append(",FacebookLikeGold: ");
      __sb.Append(FacebookLikeGold);
      __sb.Append(",GameCenterLoginGold: ");
      __sb.Append(GameCenterLoginGold);
      __sb.Append(",GooglePlusLoginGold: ");
      __sb.Append(GooglePlusLoginGold);
      __sb.Append(",RateGameUrl: ");
      // A null string appends nothing, leaving the label followed directly by the next comma.
      __sb.Append(RateGameUrl);
      __sb.Append(",FacebookUrl: ");
      __sb.Append(FacebookUrl);
      __sb.Append(",FacebookPageId: ");
      __sb.Append(FacebookPageId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
