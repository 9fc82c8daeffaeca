/*
 * Holds a list of GiftPackageBean entries and converts it to and from a Thrift stream as a struct
 * with one list field, ID 1. The Packages setter marks the field present in __isset. Write emits
 * the field only when that flag is set and the list is non-null. Read fills the same property, so
 * a decoded instance writes back the list it received.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  [System.Serializable]
  public class GiftPackages : Thrift.Protocol.TBase
  {

    private System.Collections.Generic.List<GiftPackageBean> _packages;

    /// <summary>
    /// Presence flags start false. Because __isset is a public field, a caller can clear packages
    /// to keep an assigned list out of the next Write.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset
    {
      public bool packages;
    }

    public GiftPackages() {
    }

    public System.Collections.Generic.List<GiftPackageBean> Packages
    {
      get
      {
        return _packages;
      }
      set
      {
        __isset.packages = true;
        this._packages = value;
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
                // A new list replaces any earlier one before elements are read. Its length comes
                // from the list header, so a count of 0 yields an empty list that is still flagged
                // and written back.
                Packages = new System.Collections.Generic.List<GiftPackageBean>();
                Thrift.Protocol.TList _list58 = iprot.ReadListBegin();
                for( int _i59 = 0; _i59 < _list58.Count; ++_i59)
                {
                  GiftPackageBean _elem60;
                  _elem60 = new GiftPackageBean();
                  _elem60 = new GiftPackageBean();
                  _elem60.Read(iprot);
                  Packages.Add(_elem60);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 of any type other than List is skipped, leaving Packages and its flag as
              // they were.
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftPackages");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Packages != null && __isset.packages) {
        field.Name = "packages";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and the list's current Count. Each element must be
          // non-null, since its Write is called directly.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Packages.Count));
          foreach (GiftPackageBean _iter61 in Packages)
          {
            _iter61.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GiftPackages(");
      __sb.Append("Packages: ");
      // Appends the list object itself, so elements are not expanded, and a null list adds no
      // text.
      __sb.Append(Packages);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
