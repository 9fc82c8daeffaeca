/*
 * Bundles a player's GCUserBasic and GCTierRecord as nested Thrift structs with IDs 1 and 2. Read
 * builds new instances and lets each one parse itself from the same protocol. Write hands the
 * stream to each child's Write between field markers, and ToString shows either child as "<null>"
 * when it is absent.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class GloryChallenger : Thrift.Protocol.TBase
  {
    private GCUserBasic _basic;
    private GCTierRecord _record;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool basic;
      public bool record;
    }

    public GloryChallenger() {
    }

    public GCUserBasic Basic
    {
      get
      {
        return _basic;
      }
      set
      {
        __isset.basic = true;
        this._basic = value;
      }
    }

    public GCTierRecord Record
    {
      get
      {
        return _record;
      }
      set
      {
        __isset.record = true;
        this._record = value;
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
              // The flag is set as soon as the new instance is assigned, before its own Read runs.
              Basic = new GCUserBasic();
              Basic.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Record = new GCTierRecord();
              Record.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GloryChallenger");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both the flag and a non-null value are needed. Assigning null through the setter flags the
      // field, but it is still not written.
      if (Basic != null && __isset.basic) {
        field.Name = "basic";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Basic.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Record != null && __isset.record) {
        field.Name = "record";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Record.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GloryChallenger(");
      __sb.Append("Basic: ");
      __sb.Append(Basic== null ? "<null>" : Basic.ToString());
      __sb.Append(",Record: ");
      __sb.Append(Record== null ? "<null>" : Record.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
