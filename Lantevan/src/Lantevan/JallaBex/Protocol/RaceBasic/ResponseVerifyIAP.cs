/*
 * Holds two lists of VerifyResult, two 32-bit integers and a nested VIPFavour struct, all
 * optional, and moves them to and from a Thrift protocol stream. Each property setter records
 * presence in __isset, and Read fills fields through those setters. Write emits a field only when
 * its flag is set and, for the lists and the struct, when the value is not null. Nested values are
 * handed to their own Read and Write methods, so this class only frames the fields and list
 * headers around them.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseVerifyIAP : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<VerifyResult> _resultList;
    private System.Collections.Generic.List<VerifyResult> _formerResultList;
    private int _vipLevel;
    private int _vipExp;
    private VIPFavour _vipFavour;

    /// <summary>
    /// One presence flag per field. Assigning null to a list or VipFavour still sets its flag, but
    /// Write then leaves that field out because of its null check.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool resultList;
      public bool formerResultList;
      public bool vipLevel;
      public bool vipExp;
      public bool vipFavour;
    }

    public ResponseVerifyIAP() {
    }

    public System.Collections.Generic.List<VerifyResult> ResultList
    {
      get
      {
        return _resultList;
      }
      set
      {
        __isset.resultList = true;
        this._resultList = value;
      }
    }

    public System.Collections.Generic.List<VerifyResult> FormerResultList
    {
      get
      {
        return _formerResultList;
      }
      set
      {
        __isset.formerResultList = true;
        this._formerResultList = value;
      }
    }

    public int VipLevel
    {
      get
      {
        return _vipLevel;
      }
      set
      {
        __isset.vipLevel = true;
        this._vipLevel = value;
      }
    }

    public int VipExp
    {
      get
      {
        return _vipExp;
      }
      set
      {
        __isset.vipExp = true;
        this._vipExp = value;
      }
    }

    public VIPFavour VipFavour
    {
      get
      {
        return _vipFavour;
      }
      set
      {
        __isset.vipFavour = true;
        this._vipFavour = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order. The loop dispatches on the numeric ID and ends only at
        // the Stop marker.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces whatever ResultList held before, so reading into a reused
                // instance does not append to old results. If field 1 appears twice, the second
                // list wins.
                ResultList = new System.Collections.Generic.List<VerifyResult>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. For example, a header of 3 reads
                // exactly three VerifyResult structs, each consuming its own fields from the
                // stream.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  VerifyResult _elem3;
                  _elem3 = new VerifyResult();
                  _elem3.Read(iprot);
                  ResultList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 sent with a non-list type is skipped, leaving ResultList as it was
              // before Read.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                FormerResultList = new System.Collections.Generic.List<VerifyResult>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  VerifyResult _elem6;
                  _elem6 = new VerifyResult();
                  _elem6.Read(iprot);
                  FormerResultList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              VipExp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new VIPFavour is assigned before its own Read runs, so the flag is already set
              // even if that nested Read throws partway.
              VipFavour = new VIPFavour();
              VipFavour.Read(iprot);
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
      // Fields absent from the stream keep their prior values and flags, since Read never resets
      // __isset.
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseVerifyIAP");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both checks are needed: a flagged null list is skipped instead of being dereferenced for
      // Count.
      if (ResultList != null && __isset.resultList) {
        field.Name = "resultList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current Count. The loop below writes
          // exactly that many elements, which keeps a reader aligned.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ResultList.Count));
          foreach (VerifyResult _iter7 in ResultList)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FormerResultList != null && __isset.formerResultList) {
        field.Name = "formerResultList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, FormerResultList.Count));
          foreach (VerifyResult _iter8 in FormerResultList)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Integer fields have no null case, so the flag alone decides. A VipLevel assigned 0 is
      // still written.
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipExp) {
        field.Name = "vipExp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipExp);
        oprot.WriteFieldEnd();
      }
      if (VipFavour != null && __isset.vipFavour) {
        field.Name = "vipFavour";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        VipFavour.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This Stop marker is what ends the reader's field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseVerifyIAP(");
      __sb.Append("ResultList: ");
      // The list goes through StringBuilder.Append(object), so this shows the list's own ToString
      // text rather than each element.
      __sb.Append(ResultList);
      __sb.Append(",FormerResultList: ");
      __sb.Append(FormerResultList);
      __sb.Append(",VipLevel: ");
      // Unset integers print as their default 0, since ToString ignores __isset.
      __sb.Append(VipLevel);
      __sb.Append(",VipExp: ");
      __sb.Append(VipExp);
      __sb.Append(",VipFavour: ");
      __sb.Append(VipFavour== null ? "<null>" : VipFavour.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
