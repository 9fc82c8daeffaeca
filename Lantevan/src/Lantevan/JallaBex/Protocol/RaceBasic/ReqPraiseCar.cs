/*
 * Converts a request carrying an integer user ID and a car UUID string to and from the Thrift wire
 * format. Each setter sets its own flag in __isset, and Write sends field 1 for UserId and field 2
 * for CarUuid only when flagged. Read dispatches by field ID and checks the wire type, so fields
 * can arrive in any order. CarUuid is field 2 here, while ReqCpntStrth sends it as field 1.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ReqPraiseCar : Thrift.Protocol.TBase
  {
    private int _userId;
    private string _carUuid;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool carUuid;
    }

    public ReqPraiseCar() {
    }

    /// <summary>
    /// Assigning 0 still marks the field present, so it is written as a real zero instead of being
    /// left out.
    /// </summary>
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
          // Field order on the wire does not matter: the loop matches by ID, so field 2 may arrive
          // before field 1.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUuid = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqPraiseCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The two fields are written independently; either, both or neither may appear before the
      // Stop marker.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // A null CarUuid is left out even when flagged, while UserId depends only on its flag.
      if (CarUuid != null && __isset.carUuid) {
        field.Name = "carUuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUuid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqPraiseCar(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",CarUuid: ");
      // A null CarUuid appends nothing, so the text ends in "CarUuid: )".
      __sb.Append(CarUuid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
