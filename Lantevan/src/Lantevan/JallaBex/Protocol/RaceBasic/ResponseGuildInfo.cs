/*
 * Holds a GuildInfo record and two FriendInfo lists as Thrift fields 1 to 3. Read decodes them in
 * whatever order they arrive, and Write encodes them in ascending ID order. Each setter marks its
 * flag in __isset, and Read assigns through those setters, so every field present on input is
 * present on output. Write skips a field when its flag is false or its value is null. A list that
 * arrives with zero elements is kept as an empty, flagged list and written back as an empty list
 * rather than dropped.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{

  [System.Serializable]
  public class ResponseGuildInfo : Thrift.Protocol.TBase
  {
    private GuildInfo _guildInfo;
    private System.Collections.Generic.List<FriendInfo> _guildMembers;
    private System.Collections.Generic.List<FriendInfo> _pendingRequests;

    /// <summary>
    /// One presence flag per field. All three start false and are set only by the matching property
    /// setters.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool guildInfo;
      public bool guildMembers;
      public bool pendingRequests;
    }

    public ResponseGuildInfo() {
    }

    public GuildInfo GuildInfo
    {
      get
      {
        return _guildInfo;
      }
      set
      {
        __isset.guildInfo = true;
        this._guildInfo = value;
      }
    }

    public System.Collections.Generic.List<FriendInfo> GuildMembers
    {
      get
      {
        return _guildMembers;
      }
      set
      {
        __isset.guildMembers = true;
        this._guildMembers = value;
      }
    }

    public System.Collections.Generic.List<FriendInfo> PendingRequests
    {
      get
      {
        return _pendingRequests;
      }
      set
      {
        __isset.pendingRequests = true;
        this._pendingRequests = value;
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
        // IDs 1 to 3 are accepted only with their expected type: Struct for 1, List for 2 and 3. A
        // mismatch, or any other ID, is consumed by Skip, so the reader stays positioned at the
        // next field header.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GuildInfo = new GuildInfo();
              GuildInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one before its elements are read, so a repeated
                // field 2 keeps only the last list. The header count drives the loop: a count of 3
                // reads three FriendInfo structs back to back, and a count of 0 leaves an empty
                // list.
                GuildMembers = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  FriendInfo _elem3;
                  _elem3 = new FriendInfo();
                  _elem3.Read(iprot);
                  GuildMembers.Add(_elem3);
                }
                // Closes the list after exactly Count elements, pairing with ReadListBegin before
                // ReadFieldEnd is called.
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Mirrors field 2 but fills PendingRequests. Each element is a new FriendInfo that
                // reads its own fields from the same stream.
                PendingRequests = new System.Collections.Generic.List<FriendInfo>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  FriendInfo _elem6;
                  _elem6 = new FriendInfo();
                  _elem6.Read(iprot);
                  PendingRequests.Add(_elem6);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGuildInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (GuildInfo != null && __isset.guildInfo) {
        field.Name = "guildInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        GuildInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildMembers != null && __isset.guildMembers) {
        field.Name = "guildMembers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries element type Struct and the list's current Count. Exactly that many
          // elements follow, which is what the reader's counted loop expects.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GuildMembers.Count));
          foreach (FriendInfo _iter7 in GuildMembers)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PendingRequests != null && __isset.pendingRequests) {
        field.Name = "pendingRequests";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Same header-then-elements order as field 2, with Count taken from PendingRequests at
          // this moment.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PendingRequests.Count));
          foreach (FriendInfo _iter8 in PendingRequests)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseGuildInfo(");
      __sb.Append("GuildInfo: ");
      __sb.Append(GuildInfo== null ? "<null>" : GuildInfo.ToString());
      __sb.Append(",GuildMembers: ");
      // The list object is appended as is, so the text is whatever List's ToString returns rather
      // than the member entries. A null list appends nothing.
      __sb.Append(GuildMembers);
      __sb.Append(",PendingRequests: ");
      __sb.Append(PendingRequests);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
