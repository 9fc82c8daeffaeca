/*
 * Carries one field, ID 1, holding a list of strings, and converts it to and from Thrift. The
 * RandomList setter records presence in __isset. Read fills the list from a list header followed
 * by that many strings. Write sends the list only when it was assigned and is non-null, then
 * closes with Stop.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class RspGetRandomAvatars : Thrift.Protocol.TBase
  {
    private System.Collections.Generic.List<string> _randomList;

    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool randomList;
    }

    public RspGetRandomAvatars() {
    }

    public System.Collections.Generic.List<string> RandomList
    {
      get
      {
        return _randomList;
      }
      set
      {
        // The flag is set even for null, but Write also checks for null before sending.
        __isset.randomList = true;
        this._randomList = value;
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
                // A new list replaces any earlier one. A header count of 0 leaves an empty list
                // with its flag set, which Write then sends as an empty list rather than leaving
                // it out.
                RandomList = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  // Each element is read as a string without checking the element type recorded in
                  // the list header.
                  _elem3 = iprot.ReadString();
                  RandomList.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGetRandomAvatars");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RandomList != null && __isset.randomList) {
        field.Name = "randomList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares String elements and takes the count when it is written, so the
          // list must not change while Write is running.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, RandomList.Count));
          foreach (string _iter4 in RandomList)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspGetRandomAvatars(");
      __sb.Append("RandomList: ");
      // Append(object) prints the list's type name, not its strings, and nothing for null.
      __sb.Append(RandomList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
