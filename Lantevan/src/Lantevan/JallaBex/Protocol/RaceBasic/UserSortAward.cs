/*
 * Wraps one list of LeagueAward structs as a Thrift struct with a single field, ID 1. Read builds
 * a new list from the element count in the list header and reads each element through
 * LeagueAward.Read. Write sends the count followed by each element through LeagueAward.Write. The
 * field is sent only when the list is non-null and the setter has raised its flag.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class UserSortAward : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward> _selfAward;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool selfAward;
    }

    public UserSortAward() {
    }

    public System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward> SelfAward
    {
      get
      {
        return _selfAward;
      }
      set
      {
        __isset.selfAward = true;
        this._selfAward = value;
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
                // A new list replaces any earlier one, so repeated reads do not accumulate
                // elements. The setter raises the flag even when the count is zero, which gives an
                // empty, non-null list.
                SelfAward = new System.Collections.Generic.List<Lantevan.JallaBex.Protocol.Common.LeagueAward>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The header count drives the loop. For a count of 3, three LeagueAward structs
                // are read, and then the list end is expected.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Lantevan.JallaBex.Protocol.Common.LeagueAward _elem3;
                  _elem3 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
                  _elem3.Read(iprot);
                  SelfAward.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserSortAward");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (SelfAward != null && __isset.selfAward) {
        field.Name = "selfAward";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The element type is declared as Struct and the count is taken before the loop.
          // Changing the list while the foreach runs makes its enumerator throw.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, SelfAward.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.LeagueAward _iter4 in SelfAward)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UserSortAward(");
      __sb.Append("SelfAward: ");
      // A null list appends nothing, which leaves "SelfAward: )".
      __sb.Append(SelfAward);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
