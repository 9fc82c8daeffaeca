/*
 * Carries a single integer gift ID, encoded as Thrift field 1 of type I32. The GiftId setter
 * records presence, and Write sends the value only when that flag is set. Read restores the value
 * through the same setter, so a 0 assigned explicitly is sent while an untouched 0 is not.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class GiftProclaim : Thrift.Protocol.TBase
  {

    private int _giftId;

    public Isset __isset;
    [System.Serializable]
    public struct Isset
    {
      public bool giftId;
    }

    public GiftProclaim() {
    }

    public int GiftId
    {
      get
      {
        return _giftId;
      }
      set
      {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    /// <summary>
    /// Reads field headers until the Stop marker. IDs other than 1, and a field 1 that is not I32,
    /// are skipped, so input without a usable field 1 leaves GiftId and its flag unchanged.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              GiftId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftProclaim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.giftId) {
        field.Name = "giftId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GiftId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GiftProclaim(");
      __sb.Append("GiftId: ");
      // Prints the value whether or not it was set, so an unset ID shows as 0.
      __sb.Append(GiftId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
