/*
 * Holds a title, an integer oil value and a list of ApproachNpcBean entries, and moves them to and
 * from a Thrift protocol stream. Read decodes fields by ID into the properties. Write emits only
 * the fields marked in __isset. Each ApproachNpcBean in the list reads and writes itself in the
 * middle of this struct's field sequence. The property setters and Read share the __isset flags,
 * so any value assigned, whether by code or by decoding, is later sent.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{

  [System.Serializable]
  public class ApproachDetail : Thrift.Protocol.TBase
  {
    private string _title;
    private int _oil;
    private System.Collections.Generic.List<ApproachNpcBean> _npcList;

    /// <summary>
    /// Presence flags consulted by Write. Each is set by the matching setter and never cleared
    /// here, so a caller clears one directly to keep a field off the wire while its value stays in
    /// memory.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool title;
      public bool oil;
      public bool npcList;
    }

    public ApproachDetail() {
    }

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        // The flag is set even when the value is null; Write still skips a null title because it
        // also checks for null.
        __isset.title = true;
        this._title = value;
      }
    }

    public int Oil
    {
      get
      {
        return _oil;
      }
      set
      {
        __isset.oil = true;
        this._oil = value;
      }
    }

    public System.Collections.Generic.List<ApproachNpcBean> NpcList
    {
      get
      {
        return _npcList;
      }
      set
      {
        __isset.npcList = true;
        this._npcList = value;
      }
    }

    /// <summary>
    /// Reads field headers until the Stop marker. A known ID with the expected wire type goes
    /// through the property setter. A wrong type or an unknown ID is skipped so the stream stays
    /// aligned for the next header.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Oil = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list is made for each occurrence of field 3, so if the field appears
                // twice the later list replaces the earlier one rather than appending to it.
                NpcList = new System.Collections.Generic.List<ApproachNpcBean>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header; with a count of zero the property
                // ends up as an empty list with its flag set, not as null.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ApproachNpcBean _elem3;
                  _elem3 = new ApproachNpcBean();
                  _elem3.Read(iprot);
                  NpcList.Add(_elem3);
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

    /// <summary>
    /// One TField object is reused for every field, with its name, type and ID overwritten before
    /// each WriteFieldBegin. Oil is written whenever its flag is set, even when it is 0, while
    /// Title and NpcList also need a non-null value.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApproachDetail");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (__isset.oil) {
        field.Name = "oil";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Oil);
        oprot.WriteFieldEnd();
      }
      if (NpcList != null && __isset.npcList) {
        field.Name = "npcList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type Struct and the current count, so the list must not
          // change size while the elements are being written.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, NpcList.Count));
          foreach (ApproachNpcBean _iter4 in NpcList)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ApproachDetail(");
      __sb.Append("Title: ");
      __sb.Append(Title);
      __sb.Append(",Oil: ");
      __sb.Append(Oil);
      __sb.Append(",NpcList: ");
      __sb.Append(NpcList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
