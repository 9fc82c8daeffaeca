/*
 * Holds a user ranking response and converts it to and from the Thrift binary layout. Setters
 * store values and raise flags in __isset, and Write sends only the flagged fields, skipping null
 * lists. Read walks the fields by ID until the Stop marker and fills them through the same
 * setters. Each UserRankBean entry reads and writes itself on the shared protocol object.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class ResponseGetUserRank : Thrift.Protocol.TBase
  {
    private int _userID;
    /// <summary>
    /// A 64-bit expiry, sent as I64; the guild response uses a 32-bit one.
    /// </summary>
    private long _expireTime;
    private System.Collections.Generic.List<UserRankBean> _topRank;
    private System.Collections.Generic.List<UserRankBean> _neighborRank;
    /// <summary>
    /// These flags start false and are never cleared, so a property assigned once stays marked even
    /// after Read runs again.
    /// </summary>
    public ResponseGetUserRank.Isset __isset;

    public ResponseGetUserRank()
    {
    }

    public int UserID
    {
      set
      {
        this.__isset.userID = true;
        this._userID = value;
      }
      get
      {
        return this._userID;
      }
    }

    public long ExpireTime
    {
      set
      {
        this.__isset.expireTime = true;
        this._expireTime = value;
      }
      get
      {
        return this._expireTime;
      }
    }

    public System.Collections.Generic.List<UserRankBean> TopRank
    {
      set
      {
        this.__isset.topRank = true;
        this._topRank = value;
      }
      get
      {
        return this._topRank;
      }
    }

    public System.Collections.Generic.List<UserRankBean> NeighborRank
    {
      set
      {
        this.__isset.neighborRank = true;
        this._neighborRank = value;
      }
      get
      {
        return this._neighborRank;
      }
    }

    /// <summary>
    /// Fields that are absent from the stream leave their current values and flags untouched.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
          break;
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32)
            {
              this.UserID = iprot.ReadI32();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // An expiry arriving as I32 fails this check and is skipped, leaving ExpireTime and
            // its flag unchanged.
            if (field.Type == Thrift.Protocol.TType.I64)
            {
              this.ExpireTime = iprot.ReadI64();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List)
            {
              // Each occurrence builds a new list, so a later field 3 replaces an earlier one, and
              // a count of 0 yields an empty list rather than null.
              this.TopRank = new System.Collections.Generic.List<UserRankBean>();
              Thrift.Protocol.TList tlist1 = iprot.ReadListBegin();
              for (int index = 0; index < tlist1.Count; ++index)
              {
                UserRankBean instance = new UserRankBean();
                instance.Read(iprot);
                this.TopRank.Add(instance);
              }
              iprot.ReadListEnd();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List)
            {
              this.NeighborRank = new System.Collections.Generic.List<UserRankBean>();
              Thrift.Protocol.TList tlist2 = iprot.ReadListBegin();
              for (int index = 0; index < tlist2.Count; ++index)
              {
                UserRankBean instance = new UserRankBean();
                instance.Read(iprot);
                this.NeighborRank.Add(instance);
              }
              iprot.ReadListEnd();
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs are consumed and dropped, so extra fields from a newer schema do not
            // break the read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields 1 to 4 in ID order when they are flagged, then the Stop marker Read needs in
    /// order to end.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("ResponseGetUserRank");
      oprot.WriteStructBegin(tstruct);
      // The same TField is reused; every block sets Name, Type and ID again before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (this.__isset.userID)
      {
        field.Name = "userID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = (short) 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.UserID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.expireTime)
      {
        field.Name = "expireTime";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = (short) 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.ExpireTime);
        oprot.WriteFieldEnd();
      }
      // A list that was set to null stays off the wire even though its flag is raised.
      if (this.TopRank != null && this.__isset.topRank)
      {
        field.Name = "topRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = (short) 3;
        oprot.WriteFieldBegin(field);
        // The count is fixed in the header before the elements are written, so the list must not
        // change while this loop runs.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.TopRank.Count));
        using (System.Collections.Generic.List<UserRankBean>.Enumerator enumerator = this.TopRank.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            UserRankBean current = enumerator.Current;
            current.Write(oprot);
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.NeighborRank != null && this.__isset.neighborRank)
      {
        field.Name = "neighborRank";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = (short) 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.NeighborRank.Count));
        using (System.Collections.Generic.List<UserRankBean>.Enumerator enumerator = this.NeighborRank.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            UserRankBean current = enumerator.Current;
            current.Write(oprot);
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The numbers always print. The lists show only their type name, or nothing when null, because
    /// List does not override ToString.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("ResponseGetUserRank(");
      stringBuilder.Append("UserID: ");
      stringBuilder.Append(this.UserID);
      stringBuilder.Append(",ExpireTime: ");
      stringBuilder.Append(this.ExpireTime);
      stringBuilder.Append(",TopRank: ");
      stringBuilder.Append(this.TopRank);
      stringBuilder.Append(",NeighborRank: ");
      stringBuilder.Append(this.NeighborRank);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One flag per property, named after the wire fields that Write checks.
    /// </summary>
    [System.Serializable]
    public struct Isset
    {
      public bool userID;
      public bool expireTime;
      public bool topRank;
      public bool neighborRank;
    }
  }
}
