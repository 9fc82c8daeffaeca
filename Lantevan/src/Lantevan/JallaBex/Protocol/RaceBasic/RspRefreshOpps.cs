/*
 * Carries a list of FriendInfo entries, sent as field 1 of a Thrift struct. Assigning the list
 * through its property marks it present. Write sends it only when it is marked and non-null. Read
 * builds a new list element by element, with each FriendInfo reading its own nested struct.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspRefreshOpps : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<FriendInfo> _challengeList;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool challengeList;
    }

    public RspRefreshOpps() {
    }

    public System.Collections.Generic.List<FriendInfo> ChallengeList
    {
      get
      {
        return _challengeList;
      }
      // A null assignment marks the field as set, but Write still omits it because of its null
      // check.
      set
      {
        __isset.challengeList = true;
        this._challengeList = value;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is created for each occurrence of field 1, so a list from an earlier
                // occurrence or an earlier read is replaced rather than appended to.
                ChallengeList = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // Loops exactly the count given in the list header. A header count of 0 yields an
                // empty list that is still flagged as set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  FriendInfo _elem3;
                  _elem3 = new FriendInfo();
                  _elem3.Read(iprot);
                  ChallengeList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRefreshOpps");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An assigned empty list is still written, as a header with count 0, and Read turns that
      // back into an empty list rather than null.
      if (ChallengeList != null && __isset.challengeList) {
        field.Name = "challengeList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Every element is written by its own Write call, so elements must be non-null.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ChallengeList.Count));
          foreach (FriendInfo _iter4 in ChallengeList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspRefreshOpps(");
      __sb.Append("ChallengeList: ");
      __sb.Append(ChallengeList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
