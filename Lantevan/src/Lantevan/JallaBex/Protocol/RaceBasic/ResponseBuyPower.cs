/*
 * Encodes a two-int reply with Thrift, sending CurrentBalance as field 1 and CurrentPower as field
 * 2. Read loops over the field headers until the stop marker and stores each matching I32 through
 * its setter, which raises its __isset flag. Write sends only the flagged fields, in ID order, and
 * then the stop marker.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseBuyPower : Thrift.Protocol.TBase
  {
    private int _currentBalance;
    private int _currentPower;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentBalance;
      public bool currentPower;
    }

    public ResponseBuyPower() {
    }

    public int CurrentBalance
    {
      get
      {
        return _currentBalance;
      }
      set
      {
        // Write decides from this flag alone, so an explicit balance of 0 is still sent.
        __isset.currentBalance = true;
        this._currentBalance = value;
      }
    }

    public int CurrentPower
    {
      get
      {
        return _currentPower;
      }
      set
      {
        __isset.currentPower = true;
        this._currentPower = value;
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
            // Only a field 1 typed I32 is accepted; for example, a field 1 sent as I64 is skipped
            // and CurrentBalance stays as it was.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentBalance = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentPower = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseBuyPower");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A reply with only CurrentPower assigned, say 40, writes field 2 and the stop marker, with
      // no field 1.
      if (__isset.currentBalance) {
        field.Name = "currentBalance";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentBalance);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentPower) {
        field.Name = "currentPower";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentPower);
        oprot.WriteFieldEnd();
      }
      // Read's loop ends only when it sees this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseBuyPower(");
      __sb.Append("CurrentBalance: ");
      // Prints the stored values whatever the flags say, so a missing field appears as 0.
      __sb.Append(CurrentBalance);
      __sb.Append(",CurrentPower: ");
      __sb.Append(CurrentPower);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
