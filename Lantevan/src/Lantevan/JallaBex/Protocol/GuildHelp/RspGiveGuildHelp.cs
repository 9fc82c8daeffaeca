/*
 * Holds a reply made of three integer values, a cash total and a list of StoreGuildHelpBean
 * records, encoded as a Thrift struct with field IDs 1 to 5. Setters flag each field in __isset.
 * Write walks the IDs in ascending order and emits only the flagged ones, and the list also needs
 * a non-null reference. Read loops over incoming fields until Stop and routes each one by ID. It
 * rebuilds the list one element at a time through StoreGuildHelpBean.Read, so the element encoding
 * is defined by that type. Read clears nothing first, so fields missing from the stream keep the
 * values the instance already had.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class RspGiveGuildHelp : Thrift.Protocol.TBase
  {
    private int _currentGold;
    private int _currentDollar;
    private int _totalMatesNeedCnt;
    /// <summary>
    /// The getter hands out this same list reference, so items a caller adds to it are included the
    /// next time Write runs.
    /// </summary>
    private System.Collections.Generic.List<StoreGuildHelpBean> _matesBeanList;
    private int _totalAwardCash;

    /// <summary>
    /// Per-field presence flags that Write checks. Read sets them only for fields it actually
    /// decoded with the expected type.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
      public bool currentDollar;
      public bool totalMatesNeedCnt;
      public bool matesBeanList;
      public bool totalAwardCash;
    }

    public RspGiveGuildHelp() {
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

    public int CurrentDollar
    {
      get
      {
        return _currentDollar;
      }
      set
      {
        __isset.currentDollar = true;
        this._currentDollar = value;
      }
    }

    public int TotalMatesNeedCnt
    {
      get
      {
        return _totalMatesNeedCnt;
      }
      set
      {
        __isset.totalMatesNeedCnt = true;
        this._totalMatesNeedCnt = value;
      }
    }

    public System.Collections.Generic.List<StoreGuildHelpBean> MatesBeanList
    {
      get
      {
        return _matesBeanList;
      }
      set
      {
        // Assigning null still sets the flag, but Write also checks for null and then leaves field
        // 4 out entirely.
        __isset.matesBeanList = true;
        this._matesBeanList = value;
      }
    }

    public int TotalAwardCash
    {
      get
      {
        return _totalAwardCash;
      }
      set
      {
        __isset.totalAwardCash = true;
        this._totalAwardCash = value;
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
        // The numeric IDs, not the names, identify fields on the wire: 1 CurrentGold, 2
        // CurrentDollar, 3 TotalMatesNeedCnt, 4 MatesBeanList, 5 TotalAwardCash. Changing a number
        // on one side breaks decoding on the other.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentGold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              CurrentDollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TotalMatesNeedCnt = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 4 appears twice in one
                // stream, only the last list's elements survive.
                MatesBeanList = new System.Collections.Generic.List<StoreGuildHelpBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. Each pass builds a new bean and
                // lets it consume exactly one struct, so a header count of 3 means three Read
                // calls and three Add calls.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  StoreGuildHelpBean _elem3;
                  _elem3 = new StoreGuildHelpBean();
                  _elem3.Read(iprot);
                  MatesBeanList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 4 of any type other than list is consumed whole and ignored, leaving
              // MatesBeanList and its flag unchanged.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TotalAwardCash = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGiveGuildHelp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.currentGold) {
        field.Name = "currentGold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentDollar) {
        field.Name = "currentDollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentDollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalMatesNeedCnt) {
        field.Name = "totalMatesNeedCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalMatesNeedCnt);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: the flag tells whether the list was assigned at all, and the null
      // test covers an explicit null, which has no Count to write.
      if (MatesBeanList != null && __isset.matesBeanList) {
        field.Name = "matesBeanList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header records Struct as the element type along with the current Count, and the
          // reader loops exactly that many times. The list must therefore not change size between
          // this header and the loop below.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MatesBeanList.Count));
          foreach (StoreGuildHelpBean _iter4 in MatesBeanList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.totalAwardCash) {
        field.Name = "totalAwardCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalAwardCash);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGiveGuildHelp(");
      __sb.Append("CurrentGold: ");
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",TotalMatesNeedCnt: ");
      __sb.Append(TotalMatesNeedCnt);
      __sb.Append(",MatesBeanList: ");
      // A null list appends nothing here, so the output cannot tell a null list from a missing
      // value.
      __sb.Append(MatesBeanList);
      __sb.Append(",TotalAwardCash: ");
      __sb.Append(TotalAwardCash);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
