/*
 * Carries a help-list reply made of two lists of StoreGuildHelpBean (MyNeeds at ID 1, MatesNeeds
 * at ID 2) and two integers (IDs 3 and 4), as a Thrift struct. Setters flag presence in __isset.
 * Write emits flagged fields in ID order, skipping any flagged list that is null. Read dispatches
 * each incoming field by ID until Stop and rebuilds each list through StoreGuildHelpBean.Read, one
 * nested struct per element. Read starts from whatever the instance already holds, so any field
 * the stream omits keeps its earlier value and flag.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class RspGuildHelpList : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<StoreGuildHelpBean> _myNeeds;
    private System.Collections.Generic.List<StoreGuildHelpBean> _matesNeeds;
    private int _totalMatesNeedCnt;
    private int _totalAwardCash;

    /// <summary>
    /// Presence flags, one per field. Only the setters raise them, and Write checks them to decide
    /// which fields to send.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool myNeeds;
      public bool matesNeeds;
      public bool totalMatesNeedCnt;
      public bool totalAwardCash;
    }

    public RspGuildHelpList() {
    }

    /// <summary>
    /// Returns the stored reference itself, so changes a caller makes to the list affect what Write
    /// later encodes.
    /// </summary>
    public System.Collections.Generic.List<StoreGuildHelpBean> MyNeeds
    {
      get
      {
        return _myNeeds;
      }
      set
      {
        __isset.myNeeds = true;
        this._myNeeds = value;
      }
    }

    public System.Collections.Generic.List<StoreGuildHelpBean> MatesNeeds
    {
      get
      {
        return _matesNeeds;
      }
      set
      {
        __isset.matesNeeds = true;
        this._matesNeeds = value;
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
        // Dispatch is by ID alone, so the two lists may arrive in either order, and any ID other
        // than 1 to 4 is skipped so that extra fields from a peer do no harm.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is assigned before the elements are read, so a repeated field 1
                // discards the earlier elements instead of appending to them.
                MyNeeds = new System.Collections.Generic.List<StoreGuildHelpBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The loop runs exactly as many times as the header count says. For example, a
                // count of 0 leaves MyNeeds as an empty, flagged list, which is different from
                // never receiving field 1.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  StoreGuildHelpBean _elem3;
                  _elem3 = new StoreGuildHelpBean();
                  _elem3.Read(iprot);
                  MyNeeds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Same decoding as field 1, but into its own list with its own header, so the two
                // lists never share elements.
                MatesNeeds = new System.Collections.Generic.List<StoreGuildHelpBean>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  StoreGuildHelpBean _elem6;
                  _elem6 = new StoreGuildHelpBean();
                  _elem6.Read(iprot);
                  MatesNeeds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 2 of the wrong type is consumed and dropped, so MatesNeeds keeps its
              // previous reference and flag.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGuildHelpList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An empty but flagged list is still written, with a count of 0, so the receiver gets an
      // empty list rather than an absent field.
      if (MyNeeds != null && __isset.myNeeds) {
        field.Name = "myNeeds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header's Count must match the number of elements the loop writes, because the
          // reader trusts that number when it decodes.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MyNeeds.Count));
          foreach (StoreGuildHelpBean _iter7 in MyNeeds)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MatesNeeds != null && __isset.matesNeeds) {
        field.Name = "matesNeeds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MatesNeeds.Count));
          foreach (StoreGuildHelpBean _iter8 in MatesNeeds)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // An integer is sent only when its flag is set, so a 0 the caller never assigned is not
      // transmitted.
      if (__isset.totalMatesNeedCnt) {
        field.Name = "totalMatesNeedCnt";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalMatesNeedCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalAwardCash) {
        field.Name = "totalAwardCash";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalAwardCash);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is always written last, because it is what ends the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whatever its flag says, so unset integers appear as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGuildHelpList(");
      __sb.Append("MyNeeds: ");
      __sb.Append(MyNeeds);
      __sb.Append(",MatesNeeds: ");
      __sb.Append(MatesNeeds);
      __sb.Append(",TotalMatesNeedCnt: ");
      __sb.Append(TotalMatesNeedCnt);
      __sb.Append(",TotalAwardCash: ");
      __sb.Append(TotalAwardCash);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
