/*
 * Describes an upgrade entry made of a one-byte tier, a CarAssembly value and a list of
 * UpgradeCoinPair costs, and moves it through a Thrift protocol as fields 1, 2 and 3. Each setter
 * records presence in __isset, Write uses those marks to choose which fields go out, and Read
 * assigns through the setters so decoded fields become present. The cost list is nested: each
 * element reads and writes itself through UpgradeCoinPair's own Read and Write on the same
 * protocol, so outer and inner calls advance one shared stream position and must run strictly in
 * sequence.
 */
namespace Lantevan.Jallabex.Protocol.GameData
{

  [System.Serializable]
  public class UpgradeMaster : Thrift.Protocol.TBase
  {
    private byte _tier;
    private Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _assembly;
    private System.Collections.Generic.List<UpgradeCoinPair> _costs;

    /// <summary>
    /// One mark per field, raised by the matching setter; Read never lowers them, so fields missing
    /// from the input keep any earlier value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool tier;
      public bool assembly;
      public bool costs;
    }

    public UpgradeMaster() {
    }

    public byte Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly Assembly
    {
      get
      {
        return _assembly;
      }
      set
      {
        __isset.assembly = true;
        this._assembly = value;
      }
    }

    public System.Collections.Generic.List<UpgradeCoinPair> Costs
    {
      get
      {
        return _costs;
      }
      set
      {
        __isset.costs = true;
        this._costs = value;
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
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Tier = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The I32 is cast straight to CarAssembly; C# accepts any int in an enum, so a
              // number with no named member is kept as that raw value.
              Assembly = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one, so if field 3 appears twice only the
                // elements of the last occurrence remain.
                Costs = new System.Collections.Generic.List<UpgradeCoinPair>();
                Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                // The header's Count drives the loop; a count of 0 leaves Costs as an empty,
                // non-null list, which Write will later send as an empty list rather than omit.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  UpgradeCoinPair _elem3;
                  _elem3 = new UpgradeCoinPair();
                  // Each element consumes its whole struct, up to its own Stop marker, before the
                  // next one starts.
                  _elem3.Read(iprot);
                  Costs.Add(_elem3);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpgradeMaster");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.assembly) {
        field.Name = "assembly";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Assembly);
        oprot.WriteFieldEnd();
      }
      // Both tests are needed: assigning null to Costs still raises the flag, and without the null
      // test Costs.Count below would throw.
      if (Costs != null && __isset.costs) {
        field.Name = "costs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header is built from the current count with element type Struct; for example three
          // costs give a header of (Struct, 3) followed by three nested structs.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Costs.Count));
          foreach (UpgradeCoinPair _iter4 in Costs)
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("UpgradeMaster(");
      __sb.Append("Tier: ");
      __sb.Append(Tier);
      __sb.Append(",Assembly: ");
      __sb.Append(Assembly);
      __sb.Append(",Costs: ");
      // Append(object) uses the list's own ToString, so element values are not listed; a null
      // Costs adds nothing after the label.
      __sb.Append(Costs);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
