/*
 * Describes one NPC opponent in a chain of training levels as a six-field Thrift struct, with its
 * own avatar ID, its name, its index, a race count, and the avatar IDs of the NPCs before and
 * after it. Each setter raises the matching __isset flag, Write sends only flagged fields, and
 * Read fills fields through the same setters. ToString prints every field regardless of its flag.
 */
using System;
using System.Text;
using Thrift.Protocol;

namespace  Lantevan.Jallabex.Protocol.RaceTraining
{
  /// <summary>
  /// 训练赛NPC对象描述
  /// </summary>
  [Serializable]
  public class TrainingNPC : TBase
  {
    private int _NPCAvatarID;
    /// <summary>
    /// The only reference-typed field. Write omits it when it is null, even if it is flagged.
    /// </summary>
    private string _NPCName;
    private int _NPCIndex;
    /// <summary>
    /// Carried on the wire as a single Byte, so the count fits 0 to 255.
    /// </summary>
    private byte _raceTotal;
    private int _lastNPCAvatarID;
    private int _nextNPCAvatarID;
    /// <summary>
    /// One flag per field, all false on a new instance. The flag names match the wire names that
    /// Write uses.
    /// </summary>
    public TrainingNPC.Isset __isset;

    /// <summary>
    /// NPC对象的AvatarID
    /// </summary>
    public int NPCAvatarID
    {
      get => this._NPCAvatarID;
      set
      {
        this.__isset.NPCAvatarID = true;
        this._NPCAvatarID = value;
      }
    }

    /// <summary>
    /// NPC对象的姓名
    /// </summary>
    public string NPCName
    {
      get => this._NPCName;
      set
      {
        this.__isset.NPCName = true;
        this._NPCName = value;
      }
    }

    /// <summary>
    /// NPC在所有的训练Level中的顺序
    /// </summary>
    public int NPCIndex
    {
      get => this._NPCIndex;
      set
      {
        this.__isset.NPCIndex = true;
        this._NPCIndex = value;
      }
    }

    /// <summary>
    /// 训练赛场次总数
    /// </summary>
    public byte RaceTotal
    {
      get => this._raceTotal;
      set
      {
        this.__isset.raceTotal = true;
        this._raceTotal = value;
      }
    }

    /// <summary>
    /// 上一个NPC对象的AvatarID
    /// </summary>
    public int LastNPCAvatarID
    {
      get => this._lastNPCAvatarID;
      set
      {
        this.__isset.lastNPCAvatarID = true;
        this._lastNPCAvatarID = value;
      }
    }

    /// <summary>
    /// 下一个NPC对象的AvatarID
    /// </summary>
    public int NextNPCAvatarID
    {
      get => this._nextNPCAvatarID;
      set
      {
        this.__isset.nextNPCAvatarID = true;
        this._nextNPCAvatarID = value;
      }
    }

    /// <summary>
    /// Reads until Stop. IDs 1, 3, 5 and 6 must be I32, ID 2 must be String and ID 4 must be Byte.
    /// Any other type, or an unknown ID, is skipped without touching state. Fields the stream omits
    /// keep their previous values and flags.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type != TType.Stop)
        {
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.I32)
              {
                this.NPCAvatarID = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 2:
              if (field.Type == TType.String)
              {
                this.NPCName = iprot.ReadString();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 3:
              if (field.Type == TType.I32)
              {
                this.NPCIndex = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 4:
              // Field 4 is taken only as a one-byte value. A sender that writes it as I32 has it
              // skipped, so RaceTotal stays at its old value.
              if (field.Type == TType.Byte)
              {
                this.RaceTotal = iprot.ReadByte();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 5:
              if (field.Type == TType.I32)
              {
                this.LastNPCAvatarID = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 6:
              if (field.Type == TType.I32)
              {
                this.NextNPCAvatarID = iprot.ReadI32();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            default:
              TProtocolUtil.Skip(iprot, field.Type);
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
    /// Writes the flagged fields in ID order 1 to 6 and then Stop. A flagged null NPCName is
    /// dropped, so a reader sees field 2 as absent.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structure1 = new TStruct("TrainingNPC");
      oprot.WriteStructBegin(structure1);
      TField tfield = new TField();
      if (this.__isset.NPCAvatarID)
      {
        tfield.Name = "NPCAvatarID";
        tfield.Type = TType.I32;
        tfield.ID = 1;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.NPCAvatarID);
        oprot.WriteFieldEnd();
      }
      // Checks null first so WriteString never receives null.
      if (this.NPCName != null && this.__isset.NPCName)
      {
        tfield.Name = "NPCName";
        tfield.Type = TType.String;
        tfield.ID = 2;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteString(this.NPCName);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.NPCIndex)
      {
        tfield.Name = "NPCIndex";
        tfield.Type = TType.I32;
        tfield.ID = 3;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.NPCIndex);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.raceTotal)
      {
        tfield.Name = "raceTotal";
        tfield.Type = TType.Byte;
        tfield.ID = 4;
        oprot.WriteFieldBegin(tfield);
        // Writes the raw byte, so a RaceTotal of 200 goes out as one byte and reads back as 200
        // here.
        oprot.WriteByte(this.RaceTotal);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.lastNPCAvatarID)
      {
        tfield.Name = "lastNPCAvatarID";
        tfield.Type = TType.I32;
        tfield.ID = 5;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.LastNPCAvatarID);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.nextNPCAvatarID)
      {
        tfield.Name = "nextNPCAvatarID";
        tfield.Type = TType.I32;
        tfield.ID = 6;
        oprot.WriteFieldBegin(tfield);
        oprot.WriteI32(this.NextNPCAvatarID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all six fields regardless of flags. A null NPCName appends nothing, giving "NPCName:
    /// ," in the output.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("TrainingNPC(");
      stringBuilder.Append("NPCAvatarID: ");
      stringBuilder.Append(this.NPCAvatarID);
      stringBuilder.Append(",NPCName: ");
      stringBuilder.Append(this.NPCName);
      stringBuilder.Append(",NPCIndex: ");
      stringBuilder.Append(this.NPCIndex);
      stringBuilder.Append(",RaceTotal: ");
      stringBuilder.Append(this.RaceTotal);
      stringBuilder.Append(",LastNPCAvatarID: ");
      stringBuilder.Append(this.LastNPCAvatarID);
      stringBuilder.Append(",NextNPCAvatarID: ");
      stringBuilder.Append(this.NextNPCAvatarID);
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    [Serializable]
    public struct Isset
    {
      public bool NPCAvatarID;
      public bool NPCName;
      public bool NPCIndex;
      public bool raceTotal;
      public bool lastNPCAvatarID;
      public bool nextNPCAvatarID;
    }
  }
}
