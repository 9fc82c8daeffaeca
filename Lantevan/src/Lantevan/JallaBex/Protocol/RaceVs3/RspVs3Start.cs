/*
 * Holds one list of car replay data records and moves it to and from a Thrift protocol stream.
 * Setting OppReplayData raises its __isset flag, and Write emits field 1 only when that flag is
 * set and the list is non-null. Read fills the list from field 1 and skips any other field until
 * the Stop marker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceVs3
{
  [Serializable]
  public class RspVs3Start : TBase
  {
    private List<Lantevan.Jallabex.Protocol.Race.CarReplayData> _oppReplayData;
    public RspVs3Start.Isset __isset;

    public RspVs3Start()
    {
    }

    /// <summary>
    /// Assigning replaces the whole list; assigning null still raises the flag, but Write then
    /// leaves the field out.
    /// </summary>
    public List<Lantevan.Jallabex.Protocol.Race.CarReplayData> OppReplayData
    {
      get
      {
        return this._oppReplayData;
      }
      set
      {
        this.__isset.oppReplayData = true;
        this._oppReplayData = value;
      }
    }

    /// <summary>
    /// A list-typed field 1 replaces OppReplayData with a fresh list of CarReplayData structs read
    /// one by one. Any other ID or type is skipped, and if the field is absent the old value stays.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type != TType.Stop)
        {
          switch (tfield.ID)
          {
            case 1:
              if (tfield.Type == TType.List)
              {
                this.OppReplayData = new List<Lantevan.Jallabex.Protocol.Race.CarReplayData>();
                TList tlist = iprot.ReadListBegin();
                for (int index = 0; index < tlist.Count; ++index)
                {
                  Lantevan.Jallabex.Protocol.Race.CarReplayData carReplayData1 = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
                  Lantevan.Jallabex.Protocol.Race.CarReplayData carReplayData2 = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
                  carReplayData2.Read(iprot);
                  this.OppReplayData.Add(carReplayData2);
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
            default:
              TProtocolUtil.Skip(iprot, tfield.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// An empty list that has been set is still written, as a list header with count 0, unlike a
    /// null list.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("RspVs3Start");
      oprot.WriteStructBegin(tstruct);
      TField tfield = new TField();
      if (this.OppReplayData != null && this.__isset.oppReplayData)
      {
        tfield.Name = "oppReplayData";
        tfield.Type = TType.List;
        tfield.ID = (short) 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteListBegin(new TList(TType.Struct, this.OppReplayData.Count));
        using (List<Lantevan.Jallabex.Protocol.Race.CarReplayData>.Enumerator enumerator = this.OppReplayData.GetEnumerator())
        {
          while (enumerator.MoveNext())
            enumerator.Current.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The list prints as its type name, not its items, and a null list prints nothing after the
    /// label.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("RspVs3Start(");
      stringBuilder.Append("OppReplayData: ");
      stringBuilder.Append(this.OppReplayData);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    [Serializable]
    public struct Isset
    {
      public bool oppReplayData;
    }
  }
}
