/*
 * Holds four integer award amounts for a glory challenge, cash and points for a win and for a
 * loss, and serializes them over a Thrift protocol as field IDs 1 to 4. Setters raise per-field
 * __isset flags, and Write sends only flagged fields in ID order. Read fills values through the
 * same setters, so presence survives a round trip while unset values remain 0. GCAwardPair nests
 * this struct and calls its Read and Write within its own field framing.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{

  [System.Serializable]
  public class GCAwardBean : Thrift.Protocol.TBase
  {
    /// <summary>
    /// Win and lose amounts are independent fields. Nothing here ties a win value to its lose
    /// counterpart or requires both to be set.
    /// </summary>
    private int _winCash;
    private int _winGotPoint;
    private int _loseCash;
    private int _loseGotPoint;

    /// <summary>
    /// Assigning a value such as WinCash = 0 still raises its flag, so Write sends the 0 rather
    /// than omitting it.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool winCash;
      public bool winGotPoint;
      public bool loseCash;
      public bool loseGotPoint;
    }

    public GCAwardBean() {
    }

    public int WinCash
    {
      get
      {
        return _winCash;
      }
      set
      {
        __isset.winCash = true;
        this._winCash = value;
      }
    }

    public int WinGotPoint
    {
      get
      {
        return _winGotPoint;
      }
      set
      {
        __isset.winGotPoint = true;
        this._winGotPoint = value;
      }
    }

    public int LoseCash
    {
      get
      {
        return _loseCash;
      }
      set
      {
        __isset.loseCash = true;
        this._loseCash = value;
      }
    }

    public int LoseGotPoint
    {
      get
      {
        return _loseGotPoint;
      }
      set
      {
        __isset.loseGotPoint = true;
        this._loseGotPoint = value;
      }
    }

    /// <summary>
    /// Keeps any value already on the object for fields not in the stream, so decoding into a
    /// reused instance can mix old and new amounts.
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
              WinCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WinGotPoint = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LoseCash = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              LoseGotPoint = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GCAwardBean");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Only the flag guards integer fields. For example, with only WinCash and LoseCash set, the
      // output holds fields 1 and 3 and then the stop marker.
      if (__isset.winCash) {
        field.Name = "winCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.winGotPoint) {
        field.Name = "winGotPoint";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WinGotPoint);
        oprot.WriteFieldEnd();
      }
      if (__isset.loseCash) {
        field.Name = "loseCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LoseCash);
        oprot.WriteFieldEnd();
      }
      if (__isset.loseGotPoint) {
        field.Name = "loseGotPoint";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LoseGotPoint);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset amounts print as 0, so the text alone cannot tell an unset field from a zero one.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GCAwardBean(");
      __sb.Append("WinCash: ");
      __sb.Append(WinCash);
      __sb.Append(",WinGotPoint: ");
      __sb.Append(WinGotPoint);
      __sb.Append(",LoseCash: ");
      __sb.Append(LoseCash);
      __sb.Append(",LoseGotPoint: ");
      __sb.Append(LoseGotPoint);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
