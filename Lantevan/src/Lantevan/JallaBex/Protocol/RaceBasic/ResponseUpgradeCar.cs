/*
 * Carries a nested AssemblyDeliverInfo in field 1 and two 32-bit integers, CurrentGold and
 * CurrnetDollar, in fields 2 and 3, read and written with Thrift. Every setter raises its own
 * __isset flag, and Read assigns through the setters, so the fields present after Read are the
 * ones Write sends. Write tests the nested struct for both its flag and null, but tests the
 * integers for their flag only. An assigned 0 is therefore emitted, while an untouched integer is
 * omitted. Fields are written in ID order 1, 2, 3, whatever order they were read in.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseUpgradeCar : Thrift.Protocol.TBase
  {
    private AssemblyDeliverInfo _deliverInfo;
    private int _currentGold;
    private int _currnetDollar;

    /// <summary>
    /// Three independent flags, all false on a new instance. Each is set only by its matching
    /// setter and never cleared.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool deliverInfo;
      public bool currentGold;
      public bool currnetDollar;
    }

    public ResponseUpgradeCar() {
    }

    public AssemblyDeliverInfo DeliverInfo
    {
      get
      {
        return _deliverInfo;
      }
      set
      {
        __isset.deliverInfo = true;
        this._deliverInfo = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return _currentGold;
      }
      set
      {
        __isset.currentGold = true;
        this._currentGold = value;
      }
    }

    public int CurrnetDollar
    {
      get
      {
        return _currnetDollar;
      }
      set
      {
        __isset.currnetDollar = true;
        this._currnetDollar = value;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh AssemblyDeliverInfo is created for each field 1 and reads its own nested
              // fields. A repeated field 1 replaces the earlier object.
              DeliverInfo = new AssemblyDeliverInfo();
              DeliverInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Fields 2 and 3 must both be I32. For example, a field 3 sent as a string is skipped,
            // so CurrnetDollar keeps its prior value and flag.
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrnetDollar = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseUpgradeCar");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The null test matters after DeliverInfo = null, which sets the flag but leaves nothing to
      // write.
      if (DeliverInfo != null && __isset.deliverInfo) {
        field.Name = "deliverInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        DeliverInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The integer fields are gated by their flags alone. For example, setting only CurrentGold =
      // 50 writes fields 2 and stop, skipping 1 and 3.
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      // Field 3 is written under the name "currnetDollar" with ID 3. The reader matches on the ID.
      if (__isset.currnetDollar) {
        field.Name = "currnetDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrnetDollar);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseUpgradeCar(");
      __sb.Append("DeliverInfo: ");
      // A missing DeliverInfo prints as <null>, while unset integers print as 0, the same as
      // explicit zeros.
      __sb.Append(DeliverInfo== null ? "<null>" : DeliverInfo.ToString());
      __sb.Append(",CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrnetDollar: ");
      __sb.Append(CurrnetDollar);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
