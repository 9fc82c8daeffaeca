/*
 * Carries one career opponent's data as a Thrift struct: avatar ID, name, index, race count and a
 * set of CarComponent awards. Each property setter raises a flag in __isset. Write sends only
 * flagged fields under IDs 1–5. Read fills the properties through those same setters, so fields
 * present in the stream come back flagged. Read and Write must keep the same ID and type per
 * field, or a peer skips the data as unknown.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  /// <summary>
  /// 生涯对手的基本信息
  /// </summary>
  [System.Serializable]
  public class CareerNPC : Thrift.Protocol.TBase
  {
    private int _NPCAvatarID;
    private string _NPCName;
    private int _NPCIndex;
    private byte _raceTotal;
    /// <summary>
    /// Stays null until CpntAward is assigned or field 5 is read.
    /// </summary>
    private Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> _cpntAward;

    /// <summary>
    /// Per-field presence flags, all false on a new instance; they are public, so clearing one by
    /// hand keeps that field out of Write without touching its value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool NPCAvatarID;
      public bool NPCName;
      public bool NPCIndex;
      public bool raceTotal;
      public bool cpntAward;
    }

    public CareerNPC() {
    }

    /// <summary>
    /// NPC的头像ID
    /// </summary>
    public int NPCAvatarID
    {
      get
      {
        return _NPCAvatarID;
      }
      set
      {
        // Marks the field present even when the value is 0, so an explicit zero is still written.
        __isset.NPCAvatarID = true;
        this._NPCAvatarID = value;
      }
    }

    /// <summary>
    /// 生涯NPC名称
    /// </summary>
    public string NPCName
    {
      get
      {
        return _NPCName;
      }
      set
      {
        __isset.NPCName = true;
        this._NPCName = value;
      }
    }

    /// <summary>
    /// NPC在1~6中的8个NPC的索引值，这个索引可以通过这个索引获得8个NPC
    /// </summary>
    public int NPCIndex
    {
      get
      {
        return _NPCIndex;
      }
      set
      {
        __isset.NPCIndex = true;
        this._NPCIndex = value;
      }
    }

    /// <summary>
    /// 明确即将比赛局数
    /// </summary>
    public byte RaceTotal
    {
      get
      {
        return _raceTotal;
      }
      set
      {
        __isset.raceTotal = true;
        this._raceTotal = value;
      }
    }

    /// <summary>
    /// 生涯比赛的每局固定奖励
    /// </summary>
    public Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent> CpntAward
    {
      get
      {
        return _cpntAward;
      }
      set
      {
        __isset.cpntAward = true;
        this._cpntAward = value;
      }
    }

    /// <summary>
    /// Reads fields in whatever order the stream holds them until the Stop marker. A field with an
    /// unknown ID or an unexpected type is skipped and leaves its property and flag unchanged.
    /// Nothing is reset first, so reading into a used instance keeps older values for absent
    /// fields.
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
        // If an ID appears twice, the later value wins because each case simply assigns the
        // property.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NPCAvatarID = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              NPCName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NPCIndex = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              RaceTotal = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Set) {
              {
                // A fresh set is made for each field 5 seen, so an earlier set read into this
                // object is replaced, not merged.
                CpntAward = new Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent>();
                Thrift.Protocol.TSet _set35 = iprot.ReadSetBegin();
                // The loop bound is the element count from the set header; a count of 0 yields an
                // empty, non-null set.
                for( int _i36 = 0; _i36 < _set35.Count; ++_i36)
                {
                  Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _elem37 = new Lantevan.Jallabex.Protocol.RaceBasic.CarComponent();
                  // Each element travels as a 32-bit integer and is converted to CarComponent by a
                  // cast.
                  _elem37 = (Lantevan.Jallabex.Protocol.RaceBasic.CarComponent)iprot.ReadI32();
                  // As a hash set it keeps one entry per value: a wire count of 3 carrying 5, 5, 7
                  // leaves Count at 2.
                  CpntAward.Add(_elem37);
                }
                iprot.ReadSetEnd();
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
    /// A field is emitted only when its flag is true; the two reference fields also need a non-null
    /// value, so setting NPCName to null flags it yet writes nothing.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CareerNPC");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block sets Name, Type and ID before WriteFieldBegin, so nothing
      // carries over between fields.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.NPCAvatarID) {
        field.Name = "NPCAvatarID";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NPCAvatarID);
        oprot.WriteFieldEnd();
      }
      if (NPCName != null && __isset.NPCName) {
        field.Name = "NPCName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NPCName);
        oprot.WriteFieldEnd();
      }
      if (__isset.NPCIndex) {
        field.Name = "NPCIndex";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NPCIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceTotal) {
        field.Name = "raceTotal";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(RaceTotal);
        oprot.WriteFieldEnd();
      }
      if (CpntAward != null && __isset.cpntAward) {
        field.Name = "cpntAward";
        field.Type = Thrift.Protocol.TType.Set;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the current Count, which the reader uses as its
          // loop bound.
          oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, CpntAward.Count));
          foreach (Lantevan.Jallabex.Protocol.RaceBasic.CarComponent _iter38 in CpntAward)
          {
            oprot.WriteI32((int)_iter38);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Read's loop exits only on this Stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whether flagged or not, so unset ints show 0; a null name or set
    /// appends nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("CareerNPC(");
      __sb.Append("NPCAvatarID: ");
      __sb.Append(NPCAvatarID);
      __sb.Append(",NPCName: ");
      __sb.Append(NPCName);
      __sb.Append(",NPCIndex: ");
      __sb.Append(NPCIndex);
      __sb.Append(",RaceTotal: ");
      __sb.Append(RaceTotal);
      __sb.Append(",CpntAward: ");
      __sb.Append(CpntAward);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
