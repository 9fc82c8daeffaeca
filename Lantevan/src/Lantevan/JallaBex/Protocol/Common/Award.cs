/*
 * Serializes a reward bundle over Thrift: four int amounts with field IDs 1 to 4 and four lists of
 * AwardStuff entries with IDs 5 to 8. Property setters raise flags in __isset, and Read assigns
 * through those setters, building each list by calling AwardStuff.Read once per element. Write
 * emits fields in ID order, checking only the flag for ints but both the flag and non-null for
 * lists, and delegates each element to AwardStuff.Write. ToString shows the ints but not the list
 * contents.
 */
namespace Lantevan.JallaBex.Protocol.Common
{

  [System.Serializable]
  public class Award : Thrift.Protocol.TBase
  {
    private int _gold;
    private int _dollor;
    private int _illegalCoin;
    private int _point;
    private System.Collections.Generic.List<AwardStuff> _chest;
    private System.Collections.Generic.List<AwardStuff> _carComponent;
    private System.Collections.Generic.List<AwardStuff> _partPackList;
    private System.Collections.Generic.List<AwardStuff> _randPackList;

    /// <summary>
    /// Flags record which properties have been assigned. For the ints they are the only presence
    /// signal, since a default 0 and an explicit 0 look the same otherwise.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool gold;
      public bool dollor;
      public bool illegalCoin;
      public bool point;
      public bool chest;
      public bool carComponent;
      public bool partPackList;
      public bool randPackList;
    }

    /// <summary>
    /// Starts with no flags set, so Write emits only the stop marker until something is assigned.
    /// </summary>
    public Award() {
    }

    public int Gold
    {
      get
      {
        return _gold;
      }
      set
      {
        __isset.gold = true;
        this._gold = value;
      }
    }

    public int Dollor
    {
      get
      {
        return _dollor;
      }
      set
      {
        __isset.dollor = true;
        this._dollor = value;
      }
    }

    public int IllegalCoin
    {
      get
      {
        return _illegalCoin;
      }
      set
      {
        __isset.illegalCoin = true;
        this._illegalCoin = value;
      }
    }

    public int Point
    {
      get
      {
        return _point;
      }
      set
      {
        __isset.point = true;
        this._point = value;
      }
    }

    /// <summary>
    /// The list is held by reference. Assigning it sets the flag, and whatever the list contains
    /// when Write runs is what gets serialized.
    /// </summary>
    public System.Collections.Generic.List<AwardStuff> Chest
    {
      get
      {
        return _chest;
      }
      set
      {
        __isset.chest = true;
        this._chest = value;
      }
    }

    public System.Collections.Generic.List<AwardStuff> CarComponent
    {
      get
      {
        return _carComponent;
      }
      set
      {
        __isset.carComponent = true;
        this._carComponent = value;
      }
    }

    public System.Collections.Generic.List<AwardStuff> PartPackList
    {
      get
      {
        return _partPackList;
      }
      set
      {
        __isset.partPackList = true;
        this._partPackList = value;
      }
    }

    public System.Collections.Generic.List<AwardStuff> RandPackList
    {
      get
      {
        return _randPackList;
      }
      set
      {
        __isset.randPackList = true;
        this._randPackList = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Read assigns onto this existing instance, so properties absent from the input keep their
      // earlier values and flags.
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Each case checks the wire type before reading. On a mismatch the value is skipped, so a
        // field sent with the wrong type leaves its property and flag unchanged.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Gold = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Dollor = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              IllegalCoin = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Point = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any previous one, so if ID 5 appears twice only the last
                // occurrence survives.
                Chest = new System.Collections.Generic.List<AwardStuff>();
                // The list header gives the element count, and the loop reads exactly that many
                // structs. For example, a count of 3 calls AwardStuff.Read three times and adds
                // three entries, while a count of 0 leaves an empty but non-null list with its
                // flag set.
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  AwardStuff _elem3;
                  _elem3 = new AwardStuff();
                  // Each element reads its own struct, from struct-begin to its stop marker,
                  // before the next one starts.
                  _elem3.Read(iprot);
                  Chest.Add(_elem3);
                }
                // Closing the list must come after the last element so the protocol is positioned
                // at the end of this field.
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Same pattern as the chest list, for field ID 6.
                CarComponent = new System.Collections.Generic.List<AwardStuff>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  AwardStuff _elem6;
                  _elem6 = new AwardStuff();
                  _elem6.Read(iprot);
                  CarComponent.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Same pattern for field ID 7.
                PartPackList = new System.Collections.Generic.List<AwardStuff>();
                Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  AwardStuff _elem9;
                  _elem9 = new AwardStuff();
                  _elem9.Read(iprot);
                  PartPackList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Same pattern for field ID 8.
                RandPackList = new System.Collections.Generic.List<AwardStuff>();
                Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  AwardStuff _elem12;
                  _elem12 = new AwardStuff();
                  _elem12.Read(iprot);
                  RandPackList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 8 are skipped by type so later fields still parse.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Award");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; its name, type and ID are overwritten
      // before each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Ints are written whenever their flag is set, including an explicit 0. An int that was
      // never assigned is omitted even though its getter returns 0.
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      if (__isset.dollor) {
        field.Name = "dollor";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Dollor);
        oprot.WriteFieldEnd();
      }
      if (__isset.illegalCoin) {
        field.Name = "illegalCoin";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IllegalCoin);
        oprot.WriteFieldEnd();
      }
      if (__isset.point) {
        field.Name = "point";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Point);
        oprot.WriteFieldEnd();
      }
      // Lists need both a flag and a non-null value. An empty list with its flag set is still
      // written, as a header with count 0.
      if (Chest != null && __isset.chest) {
        field.Name = "chest";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and a count taken before the loop, so it has to
          // match the number of elements the foreach then writes.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Chest.Count));
          foreach (AwardStuff _iter13 in Chest)
          {
            // Each AwardStuff writes its own struct, so its inner fields follow its own flags.
            _iter13.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 6 follows the same flag-and-null rule.
      if (CarComponent != null && __isset.carComponent) {
        field.Name = "carComponent";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, CarComponent.Count));
          foreach (AwardStuff _iter14 in CarComponent)
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PartPackList != null && __isset.partPackList) {
        field.Name = "partPackList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PartPackList.Count));
          foreach (AwardStuff _iter15 in PartPackList)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandPackList != null && __isset.randPackList) {
        field.Name = "randPackList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RandPackList.Count));
          foreach (AwardStuff _iter16 in RandPackList)
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list, and Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reports all eight values regardless of flags, so unset ints appear as 0.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Award(");
      __sb.Append("Gold: ");
      __sb.Append(Gold);
      __sb.Append(",Dollor: ");
      __sb.Append(Dollor);
      __sb.Append(",IllegalCoin: ");
      __sb.Append(IllegalCoin);
      __sb.Append(",Point: ");
      __sb.Append(Point);
      __sb.Append(",Chest: ");
      // Appending a list uses the list's own ToString, so only the list type name is shown, not
      // the entries. A null list appends nothing.
      __sb.Append(Chest);
      __sb.Append(",CarComponent: ");
      __sb.Append(CarComponent);
      __sb.Append(",PartPackList: ");
      __sb.Append(PartPackList);
      __sb.Append(",RandPackList: ");
      __sb.Append(RandPackList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
