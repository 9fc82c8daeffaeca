/*
 * Holds one head-to-head challenge record of eighteen fields: string identifiers, and
 * ChallengeUser profiles in a my/your pair and again in a challenger/target pair. It also has
 * MathResult outcomes kept as enum values, integer scores, PVPAward rewards, an animation id with
 * raw bytes, and two nested SubmitChallengeResult records. Setters flag each field in __isset.
 * Write sends a field only when it is flagged and, for reference types, also non-null. Read walks
 * the incoming fields until the stop marker, creating a fresh nested object for each struct field
 * it meets, and field IDs 1 to 18 must match between Read and Write.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{

  [System.Serializable]
  public class ChallengeDetail : Thrift.Protocol.TBase
  {
    /// <summary>
    /// The reference-typed fields (strings, the byte array and nested structs) start null. The int
    /// and enum fields start at 0.
    /// </summary>
    private string _id;
    private string _challengeId;
    private ChallengeUser _myInfo;
    private ChallengeUser _yourInfo;
    /// <summary>
    /// Enum-typed fields travel as plain 32-bit integers, so the wire carries the enum's underlying
    /// numbers.
    /// </summary>
    private Lantevan.Jallabex.Protocol.Race.MathResult _myResult;
    private Lantevan.Jallabex.Protocol.Race.MathResult _yourResult;
    private int _myScore;
    private int _yourScore;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _myReward;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _yourReward;
    private string _animationId;
    /// <summary>
    /// The setter stores the array reference itself, so later changes to the caller's array show up
    /// in what Write sends.
    /// </summary>
    private byte[] _animationData;
    private ChallengeUser _challenger;
    private ChallengeUser _targetAvatar;
    private Lantevan.Jallabex.Protocol.Race.MathResult _challengerResult;
    private Lantevan.Jallabex.Protocol.Race.MathResult _targetResult;
    private SubmitChallengeResult _scoreGained;
    private SubmitChallengeResult _targetScore;

    /// <summary>
    /// The flags are public, so callers can read them to see which fields a message carried, or
    /// change them directly without going through the properties.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool challengeId;
      public bool myInfo;
      public bool yourInfo;
      public bool myResult;
      public bool yourResult;
      public bool myScore;
      public bool yourScore;
      public bool myReward;
      public bool yourReward;
      public bool animationId;
      public bool animationData;
      public bool challenger;
      public bool targetAvatar;
      public bool challengerResult;
      public bool targetResult;
      public bool scoreGained;
      public bool targetScore;
    }

    /// <summary>
    /// The constructor assigns nothing, so every flag stays false until a setter or Read supplies a
    /// value.
    /// </summary>
    public ChallengeDetail() {
    }

    public string id
    {
      get
      {
        return _id;
      }
      set
      {
        // Assigning null still sets the flag, but Write also checks for null, so a null id never
        // reaches the wire.
        __isset.id = true;
        this._id = value;
      }
    }

    public string challengeId
    {
      get
      {
        return _challengeId;
      }
      set
      {
        __isset.challengeId = true;
        this._challengeId = value;
      }
    }

    public ChallengeUser myInfo
    {
      get
      {
        return _myInfo;
      }
      set
      {
        // The setter keeps the ChallengeUser reference, so edits made to that object afterwards
        // change what Write sends.
        __isset.myInfo = true;
        this._myInfo = value;
      }
    }

    public ChallengeUser yourInfo
    {
      get
      {
        return _yourInfo;
      }
      set
      {
        __isset.yourInfo = true;
        this._yourInfo = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.MathResult myResult
    {
      get
      {
        return _myResult;
      }
      set
      {
        // Any MathResult value is accepted, including a number with no named member.
        __isset.myResult = true;
        this._myResult = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.MathResult yourResult
    {
      get
      {
        return _yourResult;
      }
      set
      {
        __isset.yourResult = true;
        this._yourResult = value;
      }
    }

    public int myScore
    {
      get
      {
        return _myScore;
      }
      set
      {
        // As with every int field here, an explicit 0 is sent once assigned, while a value never
        // assigned is omitted.
        __isset.myScore = true;
        this._myScore = value;
      }
    }

    public int yourScore
    {
      get
      {
        return _yourScore;
      }
      set
      {
        __isset.yourScore = true;
        this._yourScore = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PVPAward myReward
    {
      get
      {
        return _myReward;
      }
      set
      {
        __isset.myReward = true;
        this._myReward = value;
      }
    }

    public Lantevan.JallaBex.Protocol.Common.PVPAward yourReward
    {
      get
      {
        return _yourReward;
      }
      set
      {
        __isset.yourReward = true;
        this._yourReward = value;
      }
    }

    public string animationId
    {
      get
      {
        return _animationId;
      }
      set
      {
        __isset.animationId = true;
        this._animationId = value;
      }
    }

    public byte[] animationData
    {
      get
      {
        return _animationData;
      }
      set
      {
        __isset.animationData = true;
        this._animationData = value;
      }
    }

    public ChallengeUser challenger
    {
      get
      {
        return _challenger;
      }
      set
      {
        __isset.challenger = true;
        this._challenger = value;
      }
    }

    public ChallengeUser targetAvatar
    {
      get
      {
        return _targetAvatar;
      }
      set
      {
        __isset.targetAvatar = true;
        this._targetAvatar = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.MathResult challengerResult
    {
      get
      {
        return _challengerResult;
      }
      set
      {
        __isset.challengerResult = true;
        this._challengerResult = value;
      }
    }

    public Lantevan.Jallabex.Protocol.Race.MathResult targetResult
    {
      get
      {
        return _targetResult;
      }
      set
      {
        __isset.targetResult = true;
        this._targetResult = value;
      }
    }

    public SubmitChallengeResult scoreGained
    {
      get
      {
        return _scoreGained;
      }
      set
      {
        __isset.scoreGained = true;
        this._scoreGained = value;
      }
    }

    public SubmitChallengeResult targetScore
    {
      get
      {
        return _targetScore;
      }
      set
      {
        __isset.targetScore = true;
        this._targetScore = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header. A Stop type ends this struct, and fields may come in
        // any order.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              // ID 1 must carry the String type. Any other type is skipped, and id keeps whatever
              // it held before.
              id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              challengeId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested ChallengeUser is created fresh and reads its own fields up to its own
              // stop marker before control returns to this loop.
              myInfo = new ChallengeUser();
              myInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              yourInfo = new ChallengeUser();
              yourInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does no range check, so a number unknown to MathResult is kept as-is.
              myResult = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              yourResult = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              myScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I32) {
              yourScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Reward structs are rebuilt on every read rather than filled in place.
              myReward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              myReward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              yourReward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              yourReward.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              animationId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.String) {
              // Thrift sends binary data with the String wire type, so ID 12 is read as bytes
              // rather than as text.
              animationData = iprot.ReadBinary();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              challenger = new ChallengeUser();
              challenger.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              targetAvatar = new ChallengeUser();
              targetAvatar.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.I32) {
              challengerResult = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              targetResult = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // If ID 17 appears twice in one message, the second object replaces the first.
              scoreGained = new SubmitChallengeResult();
              scoreGained.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              targetScore = new SubmitChallengeResult();
              targetScore.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, for example a 19 from a peer, are skipped along with their whole value.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd pairs with each ReadFieldBegin, skipped fields included, as the protocol's
        // call sequence expects.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeDetail");
      oprot.WriteStructBegin(struc);
      // One TField is reused across all eighteen blocks, and each block overwrites Name, Type and
      // ID before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Fields are written in ascending ID order. Strings, bytes and structs need both their flag
      // and a non-null value.
      if (id != null && __isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();
      }
      if (challengeId != null && __isset.challengeId) {
        field.Name = "challengeId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(challengeId);
        oprot.WriteFieldEnd();
      }
      if (myInfo != null && __isset.myInfo) {
        field.Name = "myInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        myInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (yourInfo != null && __isset.yourInfo) {
        field.Name = "yourInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        yourInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Enum fields have no null case, so they are written as their int value whenever flagged.
      if (__isset.myResult) {
        field.Name = "myResult";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)myResult);
        oprot.WriteFieldEnd();
      }
      if (__isset.yourResult) {
        field.Name = "yourResult";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)yourResult);
        oprot.WriteFieldEnd();
      }
      if (__isset.myScore) {
        field.Name = "myScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(myScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.yourScore) {
        field.Name = "yourScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(yourScore);
        oprot.WriteFieldEnd();
      }
      if (myReward != null && __isset.myReward) {
        field.Name = "myReward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        myReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (yourReward != null && __isset.yourReward) {
        field.Name = "yourReward";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        yourReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (animationId != null && __isset.animationId) {
        field.Name = "animationId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(animationId);
        oprot.WriteFieldEnd();
      }
      // The bytes go out under the String wire type, which matches how Read accepts ID 12.
      if (animationData != null && __isset.animationData) {
        field.Name = "animationData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(animationData);
        oprot.WriteFieldEnd();
      }
      if (challenger != null && __isset.challenger) {
        field.Name = "challenger";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        challenger.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (targetAvatar != null && __isset.targetAvatar) {
        field.Name = "targetAvatar";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        targetAvatar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengerResult) {
        field.Name = "challengerResult";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)challengerResult);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetResult) {
        field.Name = "targetResult";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)targetResult);
        oprot.WriteFieldEnd();
      }
      if (scoreGained != null && __isset.scoreGained) {
        field.Name = "scoreGained";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        scoreGained.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (targetScore != null && __isset.targetScore) {
        field.Name = "targetScore";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        targetScore.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker closes this struct. When the struct is nested inside another, it ends only
      // the inner reading loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // All eighteen fields are listed whatever their flags. Nested structs use their own
      // ToString, and a null one prints as "<null>".
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeDetail(");
      __sb.Append("id: ");
      __sb.Append(id);
      __sb.Append(",challengeId: ");
      __sb.Append(challengeId);
      __sb.Append(",myInfo: ");
      __sb.Append(myInfo== null ? "<null>" : myInfo.ToString());
      __sb.Append(",yourInfo: ");
      __sb.Append(yourInfo== null ? "<null>" : yourInfo.ToString());
      __sb.Append(",myResult: ");
      // Enum values print by member name where one exists, and otherwise as the number.
      __sb.Append(myResult);
      __sb.Append(",yourResult: ");
      __sb.Append(yourResult);
      __sb.Append(",myScore: ");
      __sb.Append(myScore);
      __sb.Append(",yourScore: ");
      __sb.Append(yourScore);
      __sb.Append(",myReward: ");
      __sb.Append(myReward== null ? "<null>" : myReward.ToString());
      __sb.Append(",yourReward: ");
      __sb.Append(yourReward== null ? "<null>" : yourReward.ToString());
      __sb.Append(",animationId: ");
      __sb.Append(animationId);
      __sb.Append(",animationData: ");
      __sb.Append(animationData);
      __sb.Append(",challenger: ");
      __sb.Append(challenger== null ? "<null>" : challenger.ToString());
      __sb.Append(",targetAvatar: ");
      __sb.Append(targetAvatar== null ? "<null>" : targetAvatar.ToString());
      __sb.Append(",challengerResult: ");
      __sb.Append(challengerResult);
      __sb.Append(",targetResult: ");
      __sb.Append(targetResult);
      __sb.Append(",scoreGained: ");
      __sb.Append(scoreGained== null ? "<null>" : scoreGained.ToString());
      __sb.Append(",targetScore: ");
      __sb.Append(targetScore== null ? "<null>" : targetScore.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
