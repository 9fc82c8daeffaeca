/*
 * Pairs a guild id with a list of StoreGuildHelpBean entries and encodes them as Thrift fields 1
 * (I32) and 2 (list of structs). Read builds the list element by element, with each bean reading
 * its own struct from the shared protocol, and Write emits a list header carrying the current
 * count followed by each bean's own Write. Presence is tracked in __isset by the setters, and the
 * list is written only when it is both marked and non-null.
 */
namespace Lantevan.Jallabex.Protocol.GuildHelp
{

  [System.Serializable]
  public class ReqGiveGuildHelp : Thrift.Protocol.TBase
  {
    private int _guildId;
    private System.Collections.Generic.List<StoreGuildHelpBean> _matesBeanList;

    /// <summary>
    /// Raised by the setters; assigning null to MatesBeanList still raises its mark.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildId;
      public bool matesBeanList;
    }

    public ReqGiveGuildHelp() {
    }

    public int GuildId
    {
      get
      {
        return _guildId;
      }
      set
      {
        __isset.guildId = true;
        this._guildId = value;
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
        __isset.matesBeanList = true;
        this._matesBeanList = value;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              GuildId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Each field 2 starts a new list, so a repeated field 2 keeps only the last list's
                // elements.
                MatesBeanList = new System.Collections.Generic.List<StoreGuildHelpBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The count from the header sets the number of beans read; a count of 0 gives an
                // empty, non-null list that Write will later send back as an empty list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  StoreGuildHelpBean _elem3;
                  _elem3 = new StoreGuildHelpBean();
                  // Each bean consumes its full struct, through its own stop marker, before the
                  // next element begins.
                  _elem3.Read(iprot);
                  MatesBeanList.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqGiveGuildHelp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.guildId) {
        field.Name = "guildId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildId);
        oprot.WriteFieldEnd();
      }
      // Both tests are needed: a null list can be marked, and without the null check Count below
      // would throw.
      if (MatesBeanList != null && __isset.matesBeanList) {
        field.Name = "matesBeanList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header count must match the number of structs that follow; changing the list
          // during the foreach would throw, so the list must not be altered while writing.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MatesBeanList.Count));
          foreach (StoreGuildHelpBean _iter4 in MatesBeanList)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ReqGiveGuildHelp(");
      __sb.Append("GuildId: ");
      __sb.Append(GuildId);
      __sb.Append(",MatesBeanList: ");
      // Append(object) uses the list's own ToString, so bean contents are not listed; a null list
      // adds nothing after the label.
      __sb.Append(MatesBeanList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
