/*
 * Carries the descriptive and reward data of a task over Thrift under field IDs 1 to 11: five
 * strings (title, text, English text, help text and a URL), four int amounts, a bool and a type
 * id. The class has no logic beyond presence tracking. Each setter raises a flag in __isset, and
 * Read assigns through the setters. Write emits a field only when its flag is raised, and the five
 * strings also require a non-null value. TaskDetail reads and writes an instance of this class as
 * its field 3, on the same protocol object.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class TaskInfo : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The getters return these fields' C# defaults (null, 0, false) until a setter or Read assigns
    /// them.
    /// </summary>
    private string _title;
    private string _txt;
    private string _engTxt;
    private string _helpTxt;
    private string _url;
    private int _gold;
    private int _dollar;
    private int _exp;
    private int _honor;
    private bool _skip;
    private int _typeId;

    /// <summary>
    /// There is one flag per field, all false on construction. No code here lowers a flag, so once
    /// a field is set it is written on every later Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool title;
      public bool txt;
      public bool engTxt;
      public bool helpTxt;
      public bool url;
      public bool gold;
      public bool dollar;
      public bool exp;
      public bool honor;
      public bool skip;
      public bool typeId;
    }

    public TaskInfo() {
    }

    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        // An assigned empty string is flagged and non-null, so it is written as "". An unassigned
        // Title is not written. A null Title is flagged but still omitted because of the null
        // check in Write.
        __isset.title = true;
        this._title = value;
      }
    }

    public string Txt
    {
      get
      {
        return _txt;
      }
      set
      {
        __isset.txt = true;
        this._txt = value;
      }
    }

    public string EngTxt
    {
      get
      {
        return _engTxt;
      }
      set
      {
        __isset.engTxt = true;
        this._engTxt = value;
      }
    }

    public string HelpTxt
    {
      get
      {
        return _helpTxt;
      }
      set
      {
        __isset.helpTxt = true;
        this._helpTxt = value;
      }
    }

    public string Url
    {
      get
      {
        return _url;
      }
      set
      {
        __isset.url = true;
        this._url = value;
      }
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        // Gold = 0 counts as set, so a zero amount is sent explicitly rather than left out.
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int Dollar
    {
      get
      {
        return _dollar;
      }
      set
      {
        __isset.dollar = true;
        this._dollar = value;
      }
    }

    public int Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public int Honor
    {
      get
      {
        return _honor;
      }
      set
      {
        __isset.honor = true;
        this._honor = value;
      }
    }

    public bool Skip
    {
      get
      {
        return _skip;
      }
      set
      {
        // The bool is tracked the same way, so Skip = false is written as an explicit false once
        // it has been assigned.
        __isset.skip = true;
        this._skip = value;
      }
    }

    public int TypeId
    {
      get
      {
        return _typeId;
      }
      set
      {
        __isset.typeId = true;
        this._typeId = value;
      }
    }

    /// <summary>
    /// Consumes field headers until the stop marker, matching on both ID and wire type. A field
    /// with the right ID but the wrong type, or an unknown ID such as 12, is passed to Skip so the
    /// stream stays aligned. Fields absent from the input keep their current value and flag.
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
            // A String-typed field 1 replaces Title and raises its flag; IDs 2 to 5 repeat this
            // pattern for the other strings.
            if (field.Type == Thrift.Protocol.TType.String) {
              Title = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Txt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              EngTxt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              HelpTxt = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Url = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // IDs 6 to 9 expect I32. For example, an I64 sent under ID 6 is skipped, and Gold
            // keeps its earlier value.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Dollar = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Honor = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            // ID 10 is the only Bool field; any other wire type under this ID is skipped.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Skip = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TypeId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, so each header is paired
        // with its end call before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 11 through a single TField that is relabelled before each
    /// header, then writes the stop marker and the struct end.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TaskInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Each string needs both a raised flag and a non-null value.
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Txt != null && __isset.txt) {
        field.Name = "txt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Txt);
        oprot.WriteFieldEnd();
      }
      if (EngTxt != null && __isset.engTxt) {
        field.Name = "engTxt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EngTxt);
        oprot.WriteFieldEnd();
      }
      if (HelpTxt != null && __isset.helpTxt) {
        field.Name = "helpTxt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HelpTxt);
        oprot.WriteFieldEnd();
      }
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      // From here on, the value fields depend on the flag alone, so an assigned 0 or false is
      // written.
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      if (__isset.dollar) {
        field.Name = "dollar";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Dollar);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (__isset.honor) {
        field.Name = "honor";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Honor);
        oprot.WriteFieldEnd();
      }
      if (__isset.skip) {
        field.Name = "skip";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Skip);
        oprot.WriteFieldEnd();
      }
      // TypeId is written as a plain I32 under ID 11, with no range check.
      if (__isset.typeId) {
        field.Name = "typeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TypeId);
        oprot.WriteFieldEnd();
      }
      // WriteFieldStop must come before WriteStructEnd, because Read's loop ends only when it
      // reaches this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Concatenates every property in declaration order without consulting the flags. Null strings
    /// append nothing, so an unset Title renders as "Title: " followed directly by ",Txt: ".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TaskInfo(");
      __sb.Append("Title: ");
      __sb.Append(Title);
      __sb.Append(",Txt: ");
      __sb.Append(Txt);
      __sb.Append(",EngTxt: ");
      __sb.Append(EngTxt);
      __sb.Append(",HelpTxt: ");
      __sb.Append(HelpTxt);
      __sb.Append(",Url: ");
      __sb.Append(Url);
      __sb.Append(",Gold: ");
      __sb.Append(Gold);
      __sb.Append(",Dollar: ");
      __sb.Append(Dollar);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",Honor: ");
      __sb.Append(Honor);
      __sb.Append(",Skip: ");
      __sb.Append(Skip);
      __sb.Append(",TypeId: ");
      __sb.Append(TypeId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
