/*
 * Defines a Thrift message with no fields. Read discards every incoming field until the stop
 * marker, Write outputs an empty struct, and ToString always yields NewDecalProclaim().
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class NewDecalProclaim : Thrift.Protocol.TBase
  {

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
    }

    public NewDecalProclaim() {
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
        // With no declared fields the switch has only a default, so every field ID is skipped by
        // its type and reading still reaches the stop marker.
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewDecalProclaim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("NewDecalProclaim(");
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
