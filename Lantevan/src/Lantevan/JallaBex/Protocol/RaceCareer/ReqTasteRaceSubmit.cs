/*
 * Wraps one optional replay thumbnail struct at field 1 for a Thrift protocol. Read builds a fresh
 * ReplayThumb and lets it decode its own nested fields. Write delegates to that object's Write
 * between the field framing, so nesting depends on both types reading and writing matching struct
 * boundaries.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{

  [System.Serializable]
  public class ReqTasteRaceSubmit : Thrift.Protocol.TBase
  {
    private ReplayThumb _replayThumb;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool replayThumb;
    }

    public ReqTasteRaceSubmit() {
    }

    public ReplayThumb ReplayThumb
    {
      get
      {
        return _replayThumb;
      }
      set
      {
        __isset.replayThumb = true;
        this._replayThumb = value;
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
              // A new instance is created for each occurrence, so a repeated field 1 replaces the
              // earlier thumbnail rather than merging into it.
              ReplayThumb = new ReplayThumb();
              ReplayThumb.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqTasteRaceSubmit");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks matter: a null assigned through the setter raises the flag but must not be
      // written, and a thumbnail that was never assigned is null with no flag.
      if (ReplayThumb != null && __isset.replayThumb) {
        field.Name = "replayThumb";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ReplayThumb.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqTasteRaceSubmit(");
      __sb.Append("ReplayThumb: ");
      // Shows <null> for a missing thumbnail instead of an empty value.
      __sb.Append(ReplayThumb == null ? "<null>" : ReplayThumb.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
