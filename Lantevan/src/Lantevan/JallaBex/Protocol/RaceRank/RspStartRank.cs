/*
 * Holds a start reply made of two currency integers and opponent data (an id, a name, a reputation
 * struct, an avatar id, an avatar address string and a replay struct), serialized with Thrift.
 * Every property setter flags its member in __isset. Write goes through fields 1 to 8 in order,
 * emitting the integers when they are flagged and the strings or structs when they are flagged and
 * non-null. Read loops until the Stop field, dispatches on ID, checks the wire type and hands the
 * two nested structs to their own Read. Unexpected IDs or types are skipped, so the remaining
 * fields still decode.
 */
namespace Lantevan.Jallabex.Protocol.RaceRank
{

  [System.Serializable]
  public class RspStartRank : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The four integer members share one trait: 0 is both their default and a value that can be
    /// sent, so presence lives only in __isset.
    /// </summary>
    private int _currentGold;
    private int _currentDollar;
    private int _oppUserId;
    private string _oppUserName;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _oppRepuLevel;
    private int _oppAvatarID;
    private string _oppAvatarURL;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _oppReplayData;

    /// <summary>
    /// The flags are public and mutable. Setting a flag to true for a null string or struct still
    /// writes nothing, while clearing a flag drops that field from Write even though its value is
    /// kept.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool currentGold;
      public bool currentDollar;
      public bool oppUserId;
      public bool oppUserName;
      public bool oppRepuLevel;
      public bool oppAvatarID;
      public bool oppAvatarURL;
      public bool oppReplayData;
    }

    public RspStartRank() {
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

    public int OppUserId
    {
      get
      {
        return _oppUserId;
      }
      set
      {
        __isset.oppUserId = true;
        this._oppUserId = value;
      }
    }

    public string OppUserName
    {
      get
      {
        return _oppUserName;
      }
      set
      {
        __isset.oppUserName = true;
        this._oppUserName = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel OppRepuLevel
    {
      get
      {
        return _oppRepuLevel;
      }
      set
      {
        __isset.oppRepuLevel = true;
        this._oppRepuLevel = value;
      }
    }

    public int OppAvatarID
    {
      get
      {
        return _oppAvatarID;
      }
      set
      {
        __isset.oppAvatarID = true;
        this._oppAvatarID = value;
      }
    }

    public string OppAvatarURL
    {
      get
      {
        return _oppAvatarURL;
      }
      set
      {
        __isset.oppAvatarURL = true;
        this._oppAvatarURL = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData OppReplayData
    {
      get
      {
        return _oppReplayData;
      }
      set
      {
        __isset.oppReplayData = true;
        this._oppReplayData = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read never resets members first, so a reused instance keeps the values and flags of any
      // field that this message omits.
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
            // For example, if field 1 arrives typed as String instead of I32, the value is
            // skipped, CurrentGold keeps its old value and its flag is not raised.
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
              OppUserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              OppUserName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The reputation struct is created fresh and filled by its own Read before the loop
              // moves on to the next outer field.
              OppRepuLevel = new Lantevan.JallaBex.Protocol.Common.ReputationLevel();
              OppRepuLevel.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              OppAvatarID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              OppAvatarURL = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The replay struct follows the same pattern; its whole content is consumed here, up
              // to its own Stop marker.
              OppReplayData = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
              OppReplayData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skip uses the wire type to consume exactly the unknown field's payload, including any
          // nested containers or structs.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspStartRank");
      oprot.WriteStructBegin(struc);
      // This TField is shared by all eight blocks, and every block sets all three of Name, Type
      // and ID before using it.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An integer set to 0 on purpose is still written; one that was never assigned is left out.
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
      if (__isset.oppUserId) {
        field.Name = "oppUserId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppUserId);
        oprot.WriteFieldEnd();
      }
      // Strings need both the flag and a non-null value: assigning OppUserName = null raises the
      // flag, yet nothing is written for field 4.
      if (OppUserName != null && __isset.oppUserName) {
        field.Name = "oppUserName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OppUserName);
        oprot.WriteFieldEnd();
      }
      if (OppRepuLevel != null && __isset.oppRepuLevel) {
        field.Name = "oppRepuLevel";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        OppRepuLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // OppAvatarID follows the integer rule and OppAvatarURL after it follows the string rule;
      // the two are independent, so either can be sent alone.
      if (__isset.oppAvatarID) {
        field.Name = "oppAvatarID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OppAvatarID);
        oprot.WriteFieldEnd();
      }
      if (OppAvatarURL != null && __isset.oppAvatarURL) {
        field.Name = "oppAvatarURL";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OppAvatarURL);
        oprot.WriteFieldEnd();
      }
      // The replay struct is emitted last, in full, through its own Write nested inside field 8.
      if (OppReplayData != null && __isset.oppReplayData) {
        field.Name = "oppReplayData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        OppReplayData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list for the reader even when none of the eight fields was
      // written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspStartRank(");
      __sb.Append("CurrentGold: ");
      // Integers print their stored value, so an unset CurrentGold shows 0; nested structs print
      // <null> when absent, and null strings print nothing.
      __sb.Append(CurrentGold);
      __sb.Append(",CurrentDollar: ");
      __sb.Append(CurrentDollar);
      __sb.Append(",OppUserId: ");
      __sb.Append(OppUserId);
      __sb.Append(",OppUserName: ");
      __sb.Append(OppUserName);
      __sb.Append(",OppRepuLevel: ");
      __sb.Append(OppRepuLevel== null ? "<null>" : OppRepuLevel.ToString());
      __sb.Append(",OppAvatarID: ");
      __sb.Append(OppAvatarID);
      __sb.Append(",OppAvatarURL: ");
      __sb.Append(OppAvatarURL);
      __sb.Append(",OppReplayData: ");
      __sb.Append(OppReplayData== null ? "<null>" : OppReplayData.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
