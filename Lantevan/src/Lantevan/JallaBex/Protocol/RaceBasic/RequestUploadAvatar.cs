/*
 * Carries an optional string AvatarUrl as field 1 and an optional int Cost as field 2 over Thrift.
 * The setters mark presence. Read fills both fields from matching IDs and types and skips anything
 * else. Write emits field 1 only if it is flagged and non-null, emits field 2 only if it is
 * flagged, and then writes the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RequestUploadAvatar : Thrift.Protocol.TBase
  {
    private string _avatarUrl;
    private int _cost;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool avatarUrl;
      public bool cost;
    }

    public RequestUploadAvatar() {
    }

    public string AvatarUrl
    {
      get
      {
        return _avatarUrl;
      }
      // Assigning null still sets the flag, but Write will leave the field out.
      set
      {
        __isset.avatarUrl = true;
        this._avatarUrl = value;
      }
    }

    public int Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
      }
    }

    /// <summary>
    /// Decoding into an existing instance only overwrites the fields present in the stream; fields
    /// that are absent keep their prior value and flag.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Cost = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUploadAvatar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // For example, after AvatarUrl = null and Cost = 5 are set, only field 2 is written.
      if (AvatarUrl != null && __isset.avatarUrl) {
        field.Name = "avatarUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarUrl);
        oprot.WriteFieldEnd();
      }
      // A Cost of 0 is written if it was assigned, since only the flag is checked.
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestUploadAvatar(");
      __sb.Append("AvatarUrl: ");
      // A null URL appends nothing, unlike the struct fields elsewhere, which print <null>.
      __sb.Append(AvatarUrl);
      __sb.Append(",Cost: ");
      __sb.Append(Cost);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
