using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class RspCareerInfo : TBase
  {
    private List<CareerLevel> _npcList;
    private byte _unLockIndex;
    private short _unlockRandomNpcIndex;
    private short _unlockTasteNpcIndex;
    private int _remainRefreshSeconds;
    private int _maxRandomRaceCnt;
    private short _careerOil;
    private short _randomOil;
    private short _tasteOil;

    public Isset __isset;

    public RspCareerInfo() {
    }

    public List<CareerLevel> NpcList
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

    public byte UnLockIndex
    {
      get
      {
        return _unLockIndex;
      }
      set
      {
        __isset.unLockIndex = true;
        this._unLockIndex = value;
      }
    }

    public short UnlockRandomNpcIndex
    {
      get
      {
        return _unlockRandomNpcIndex;
      }
      set
      {
        __isset.unlockRandomNpcIndex = true;
        this._unlockRandomNpcIndex = value;
      }
    }

    public short UnlockTasteNpcIndex
    {
      get
      {
        return _unlockTasteNpcIndex;
      }
      set
      {
        __isset.unlockTasteNpcIndex = true;
        this._unlockTasteNpcIndex = value;
      }
    }

    public int RemainRefreshSeconds
    {
      get
      {
        return _remainRefreshSeconds;
      }
      set
      {
        __isset.remainRefreshSeconds = true;
        this._remainRefreshSeconds = value;
      }
    }

    public int MaxRandomRaceCnt
    {
      get
      {
        return _maxRandomRaceCnt;
      }
      set
      {
        __isset.maxRandomRaceCnt = true;
        this._maxRandomRaceCnt = value;
      }
    }

    public short CareerOil
    {
      get
      {
        return _careerOil;
      }
      set
      {
        __isset.careerOil = true;
        this._careerOil = value;
      }
    }

    public short RandomOil
    {
      get
      {
        return _randomOil;
      }
      set
      {
        __isset.randomOil = true;
        this._randomOil = value;
      }
    }

    public short TasteOil
    {
      get
      {
        return _tasteOil;
      }
      set
      {
        __isset.tasteOil = true;
        this._tasteOil = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                NpcList = new List<CareerLevel>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  CareerLevel _elem2;
                  _elem2 = new CareerLevel();
                  _elem2.Read(iprot);
                  NpcList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Byte) {
              UnLockIndex = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I16) {
              UnlockRandomNpcIndex = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I16) {
              UnlockTasteNpcIndex = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              RemainRefreshSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              MaxRandomRaceCnt = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I16) {
              CareerOil = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I16) {
              RandomOil = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I16) {
              TasteOil = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RspCareerInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NpcList != null && __isset.npcList) {
        field.Name = "npcList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NpcList.Count));
          foreach (CareerLevel _iter3 in NpcList)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.unLockIndex) {
        field.Name = "unLockIndex";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(UnLockIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlockRandomNpcIndex) {
        field.Name = "unlockRandomNpcIndex";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(UnlockRandomNpcIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.unlockTasteNpcIndex) {
        field.Name = "unlockTasteNpcIndex";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(UnlockTasteNpcIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainRefreshSeconds) {
        field.Name = "remainRefreshSeconds";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainRefreshSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxRandomRaceCnt) {
        field.Name = "maxRandomRaceCnt";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxRandomRaceCnt);
        oprot.WriteFieldEnd();
      }
      if (__isset.careerOil) {
        field.Name = "careerOil";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CareerOil);
        oprot.WriteFieldEnd();
      }
      if (__isset.randomOil) {
        field.Name = "randomOil";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(RandomOil);
        oprot.WriteFieldEnd();
      }
      if (__isset.tasteOil) {
        field.Name = "tasteOil";
        field.Type = TType.I16;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(TasteOil);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RspCareerInfo(");
      __sb.Append("NpcList: ");
      __sb.Append(NpcList);
      __sb.Append(",UnLockIndex: ");
      __sb.Append(UnLockIndex);
      __sb.Append(",UnlockRandomNpcIndex: ");
      __sb.Append(UnlockRandomNpcIndex);
      __sb.Append(",UnlockTasteNpcIndex: ");
      __sb.Append(UnlockTasteNpcIndex);
      __sb.Append(",RemainRefreshSeconds: ");
      __sb.Append(RemainRefreshSeconds);
      __sb.Append(",MaxRandomRaceCnt: ");
      __sb.Append(MaxRandomRaceCnt);
      __sb.Append(",CareerOil: ");
      __sb.Append(CareerOil);
      __sb.Append(",RandomOil: ");
      __sb.Append(RandomOil);
      __sb.Append(",TasteOil: ");
      __sb.Append(TasteOil);
      __sb.Append(")");
      return __sb.ToString();
    }

    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool npcList;
      public bool unLockIndex;
      public bool unlockRandomNpcIndex;
      public bool unlockTasteNpcIndex;
      public bool remainRefreshSeconds;
      public bool maxRandomRaceCnt;
      public bool careerOil;
      public bool randomOil;
      public bool tasteOil;
    }

  }

}
