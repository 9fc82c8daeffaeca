/*
 * Carries one user's entry over Thrift: a user id and name, a car identifier, an assembly value
 * and a destination level. Each property setter raises a flag in __isset. Write serializes only
 * the flagged fields, under IDs 1 to 5. Read fills the properties through the same setters, so a
 * decoded object writes back with the same fields. No call order is needed beyond setting or
 * reading values before Write.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class StoreGuildHelpSimpleBean : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _userName;
    private string _carUuid;
    private Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _assembly;
    private int _destLevel;

    /// <summary>
    /// Presence flags, one per field. The property setters set them and nothing here clears them,
    /// so assigning a default such as 0 still counts as present.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool userName;
      public bool carUuid;
      public bool assembly;
      public bool destLevel;
    }

    public StoreGuildHelpSimpleBean() {
    }

    public int UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public string UserName
    {
      get
      {
        return _userName;
      }
      // Setting null still raises the flag, but Write also tests for null, so a null name is left
      // out of the output.
      set
      {
        __isset.userName = true;
        this._userName = value;
      }
    }

    public string CarUuid
    {
      get
      {
        return _carUuid;
      }
      set
      {
        __isset.carUuid = true;
        this._carUuid = value;
      }
    }

    public Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly Assembly
    {
      get
      {
        return _assembly;
      }
      set
      {
        __isset.assembly = true;
        this._assembly = value;
      }
    }

    public int DestLevel
    {
      get
      {
        return _destLevel;
      }
      set
      {
        __isset.destLevel = true;
        this._destLevel = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read does not reset existing values first, so properties absent from the stream keep
      // whatever they held before.
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatches by field ID. A known ID with an unexpected wire type is skipped rather than
        // failing, which leaves that property and its flag as they were.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              UserName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The integer is cast to the enum without checking, so a value with no named member
              // is stored as that number.
              Assembly = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              DestLevel = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StoreGuildHelpSimpleBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Example: after setting only UserId = 7 and DestLevel = 3, Write emits field 1 with 7, then
      // field 5 with 3, then the stop marker.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      if (UserName != null && __isset.userName) {
        field.Name = "userName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserName);
        oprot.WriteFieldEnd();
      }
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying integer, mirroring the cast in Read.
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      if (__isset.destLevel) {
        field.Name = "destLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DestLevel);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whether or not it was set: an unset int shows 0, and a null string
    /// adds nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("StoreGuildHelpSimpleBean(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",UserName: ");
      __sb.Append(UserName);
      __sb.Append(",CarUuid: ");
      __sb.Append(CarUuid);
      __sb.Append(",Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",DestLevel: ");
      __sb.Append(DestLevel);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
