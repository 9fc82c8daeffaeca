/*
 * Holds a name and an avatar number for a generated opponent and converts them to and from the
 * Thrift binary layout. Setters raise __isset flags, Write sends only flagged fields (and skips a
 * null name), and Read fills fields by ID until the Stop marker while skipping anything it doesn't
 * recognize.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  [System.Serializable]
  public class RandomNPC : Thrift.Protocol.TBase
  {
    private int _NPCAvatarID;
    /// <summary>
    /// A null name can be flagged as set, yet Write still leaves it off the wire.
    /// </summary>
    private string _NPCName;
    public RandomNPC.Isset __isset;

    public RandomNPC()
    {
    }

    public int NPCAvatarID
    {
      set
      {
        this.__isset.NPCAvatarID = true;
        this._NPCAvatarID = value;
      }
      get
      {
        return this._NPCAvatarID;
      }
    }

    public string NPCName
    {
      set
      {
        this.__isset.NPCName = true;
        this._NPCName = value;
      }
      get
      {
        return this._NPCName;
      }
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in either order; one that is absent keeps its previous value.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
          break;
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.NPCAvatarID = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String)
            {
              // Accepted only when the wire type is String; any other type is skipped, and the
              // name is left as it was.
              this.NPCName = iprot.ReadString();
            }
            else
            {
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

    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("RandomNPC");
      oprot.WriteStructBegin(tstruct);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (this.__isset.NPCAvatarID)
      {
        field.Name = "NPCAvatarID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.NPCAvatarID);
        oprot.WriteFieldEnd();
      }
      // An empty string is not null, so it is written; only null is kept off the wire.
      if (this.NPCName != null && this.__isset.NPCName)
      {
        field.Name = "NPCName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = (short) 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.NPCName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Both values print whether or not they were set; a null name adds nothing between the label
    /// and the closing parenthesis.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("RandomNPC(");
      stringBuilder.Append("NPCAvatarID: ");
      stringBuilder.Append(this.NPCAvatarID);
      stringBuilder.Append(",NPCName: ");
      stringBuilder.Append(this.NPCName);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    [System.Serializable]
    public struct Isset
    {
      public bool NPCAvatarID;
      public bool NPCName;
    }
  }
}
