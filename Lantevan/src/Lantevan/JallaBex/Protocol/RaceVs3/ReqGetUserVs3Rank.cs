/*
 * Defines a Thrift struct with no fields, so its meaning rests on its type alone. Write emits the
 * struct wrapper and the Stop marker. Read skips every field it meets until Stop.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{

  [System.Serializable]
  public class ReqGetUserVs3Rank : Thrift.Protocol.TBase
  {

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
    }

    public ReqGetUserVs3Rank() {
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
        // No field ID is known here, so any field a peer sends is skipped rather than stored.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGetUserVs3Rank");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Stop is still required so that the reader's field loop ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGetUserVs3Rank(");
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
