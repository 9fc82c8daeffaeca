/*
 * Carries three optional strings over Thrift: a storage URL, a container and an auth token, tagged
 * with field IDs 1, 2 and 3. Each property setter raises a matching flag in __isset, and Read
 * fills the properties through those setters. Write emits a field only when its flag is set and
 * its value is non-null, so an untouched instance serializes as an empty struct. ToString prints
 * all three values whatever their flags.
 */
namespace Lantevan.Jallabex.Protocol.Cloudfile
{

  [System.Serializable]
  public class CloudFile : Thrift.Protocol.TBase
  {
    private string _storageUrl;
    private string _container;
    private string _authToken;

    /// <summary>
    /// Tracks which properties were assigned, either directly or by Read. Assigning null still sets
    /// the flag.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool storageUrl;
      public bool container;
      public bool authToken;
    }

    /// <summary>
    /// All three strings start null with every flag false, so a new instance writes no fields.
    /// </summary>
    public CloudFile() {
    }

    public string StorageUrl
    {
      get
      {
        return _storageUrl;
      }
      set
      {
        __isset.storageUrl = true;
        this._storageUrl = value;
      }
    }

    public string Container
    {
      get
      {
        return _container;
      }
      set
      {
        __isset.container = true;
        this._container = value;
      }
    }

    public string AuthToken
    {
      get
      {
        return _authToken;
      }
      set
      {
        __isset.authToken = true;
        this._authToken = value;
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
        // Dispatch is by field ID. A known ID with an unexpected wire type is skipped rather than
        // read, which leaves the property and its flag untouched.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              StorageUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Container = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 3 are skipped by wire type, so the reader stays aligned with the
          // stream and later fields still parse.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CloudFile");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The null check keeps a property that was assigned null out of the output, so such a value
      // is treated like an absent field even though its flag is true.
      if (StorageUrl != null && __isset.storageUrl) {
        field.Name = "storageUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StorageUrl);
        oprot.WriteFieldEnd();
      }
      if (Container != null && __isset.container) {
        field.Name = "container";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Container);
        oprot.WriteFieldEnd();
      }
      if (AuthToken != null && __isset.authToken) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null value appends nothing, so an unset field shows as an empty value after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CloudFile(");
      __sb.Append("StorageUrl: ");
      __sb.Append(StorageUrl);
      __sb.Append(",Container: ");
      __sb.Append(Container);
      __sb.Append(",AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
