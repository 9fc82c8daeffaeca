/*
 * Carries one training race's configuration, car modification values and reward amounts, and moves
 * it to and from a Thrift protocol under field IDs 1 to 15. As in the other protocol structs here,
 * every property setter raises a flag in __isset, and Write emits only flagged fields. The three
 * reference-typed fields (the byte list and the two strings) must also be non-null to be written.
 * Read loops over incoming fields until the stop marker, dispatches each by ID through the
 * setters, and skips unknown IDs or unexpected wire types. An instance read and then written
 * therefore reproduces the fields that arrived, apart from any whose wire type did not match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
    /// <summary>
    /// 训练赛具体信息，包含车辆改装等参数。
    /// </summary> 
    [Serializable]
    public class TrainingRaceDetail : TBase
    {
        /// <summary>
        /// Value-typed fields default to 0 while unset. _level, _licenseText and _talkMessage
        /// default to null.
        /// </summary>
        private int _trainingLevel;
        private short _carType;
        /// <summary>
        /// The getter hands out this same list instance, so adding or removing elements through it
        /// changes what Write sends without passing through the setter.
        /// </summary>
        private List<byte> _level;
        private int _engineTAdd;
        private int _turboTAdd;
        private int _intakeTAdd;
        private int _gearAdd;
        private int _color;
        private byte _decalId;
        private string _licenseText;
        private int _bonusGold;
        private int _bonusDollor;
        private int _bonusExp;
        private int _failedExp;
        private string _talkMessage;

        /// <summary>
        /// Presence flags, one per field: all start false and only the property setters set them
        /// true. Nothing here clears them, so assigning a property, even to 0 or null, marks it for
        /// Write.
        /// </summary>
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool trainingLevel;
            public bool carType;
            public bool level;
            public bool engineTAdd;
            public bool turboTAdd;
            public bool intakeTAdd;
            public bool gearAdd;
            public bool color;
            public bool decalId;
            public bool licenseText;
            public bool bonusGold;
            public bool bonusDollor;
            public bool bonusExp;
            public bool failedExp;
            public bool talkMessage;
        }

        public TrainingRaceDetail() {
        }

        /// <summary>
        /// 训练赛关卡
        /// </summary>
        public int TrainingLevel {
            get {
                return _trainingLevel;
            }
            // Any assignment marks field 1 present; a level of 0 is then written explicitly rather
            // than omitted.
            set {
                __isset.trainingLevel = true;
                this._trainingLevel = value;
            }
        }

        /// <summary>
        /// 出战车辆
        /// </summary>
        public short CarType {
            get {
                return _carType;
            }
            set {
                __isset.carType = true;
                this._carType = value;
            }
        }

        /// <summary>
        /// 性能
        /// </summary>
        public List<byte> Level {
            get {
                return _level;
            }
            // Assigning null still raises the flag, but Write also checks for null, so a null list
            // is never sent.
            set {
                __isset.level = true;
                this._level = value;
            }
        }

        /// <summary>
        /// 增加素值发动机
        /// </summary>
        public int EngineTAdd {
            get {
                return _engineTAdd;
            }
            set {
                __isset.engineTAdd = true;
                this._engineTAdd = value;
            }
        }

        /// <summary>
        /// 增加素值涡轮
        /// </summary>
        public int TurboTAdd {
            get {
                return _turboTAdd;
            }
            set {
                __isset.turboTAdd = true;
                this._turboTAdd = value;
            }
        }

        /// <summary>
        /// 增加素值进气
        /// </summary>
        public int IntakeTAdd {
            get {
                return _intakeTAdd;
            }
            set {
                __isset.intakeTAdd = true;
                this._intakeTAdd = value;
            }
        }

        /// <summary>
        /// 增加素值齿轮
        /// </summary>
        public int GearAdd {
            get {
                return _gearAdd;
            }
            set {
                __isset.gearAdd = true;
                this._gearAdd = value;
            }
        }

        /// <summary>
        /// 换色
        /// </summary>
        public int Color {
            get {
                return _color;
            }
            set {
                __isset.color = true;
                this._color = value;
            }
        }

        /// <summary>
        /// 贴纸
        /// </summary>
        public byte DecalId {
            get {
                return _decalId;
            }
            set {
                __isset.decalId = true;
                this._decalId = value;
            }
        }

        /// <summary>
        /// 设置执照文本
        /// </summary>
        public string LicenseText {
            get {
                return _licenseText;
            }
            // As with Level, a null assignment raises the flag, yet Write omits the field because
            // it checks for null first.
            set {
                __isset.licenseText = true;
                this._licenseText = value;
            }
        }

        /// <summary>
        /// 赛赠送金币
        /// </summary>
        public int BonusGold {
            get {
                return _bonusGold;
            }
            set {
                __isset.bonusGold = true;
                this._bonusGold = value;
            }
        }

        /// <summary>
        /// 赛赠送京元
        /// </summary>
        public int BonusDollor {
            get {
                return _bonusDollor;
            }
            set {
                __isset.bonusDollor = true;
                this._bonusDollor = value;
            }
        }

        /// <summary>
        /// 胜利赛综合经验
        /// </summary>
        public int BonusExp {
            get {
                return _bonusExp;
            }
            set {
                __isset.bonusExp = true;
                this._bonusExp = value;
            }
        }

        /// <summary>
        /// 失败赛综合经验
        /// </summary>
        public int FailedExp {
            get {
                return _failedExp;
            }
            set {
                __isset.failedExp = true;
                this._failedExp = value;
            }
        }

        /// <summary>
        /// 赛聊天信息
        /// </summary>
        public string TalkMessage {
            get {
                return _talkMessage;
            }
            set {
                __isset.talkMessage = true;
                this._talkMessage = value;
            }
        }

        /// <summary>
        /// Populates this instance from iprot. Fields missing from the stream keep whatever values
        /// and flags the instance already had.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            iprot.ReadStructBegin();
            // Runs until the Stop marker written by WriteFieldStop, accepting fields in any order.
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A known ID arriving with another wire type is skipped without touching
                        // the property; for example, TrainingLevel sent as I64 stays at its prior
                        // value and flag.
                        if (field.Type == TType.I32) {
                            TrainingLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I16) {
                            CarType = iprot.ReadI16();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        // Only a List wire type is accepted here. Any other type for ID 3 is
                        // skipped whole, leaving Level unchanged.
                        if (field.Type == TType.List) {
                            {
                                // A fresh list is created for each occurrence of field 3, so a
                                // repeated field replaces the earlier list rather than appending
                                // to it. Creating it through the setter also raises the flag.
                                Level = new List<byte>();
                                TList _list4 = iprot.ReadListBegin();
                                // The element count comes from the list header: a header count of
                                // 3 reads exactly three bytes, and a count of 0 leaves an empty,
                                // non-null list that Write will send back as an empty list. The
                                // header's element type is not consulted; each element is read
                                // with ReadByte.
                                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                                {
                                    byte _elem6;
                                    _elem6 = iprot.ReadByte();
                                    Level.Add(_elem6);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                            EngineTAdd = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.I32) {
                            TurboTAdd = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.I32) {
                            IntakeTAdd = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.I32) {
                            GearAdd = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.I32) {
                            Color = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.Byte) {
                            DecalId = iprot.ReadByte();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        // The two string fields, 10 and 15, are accepted only as the String wire
                        // type.
                        if (field.Type == TType.String) {
                            LicenseText = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.I32) {
                            BonusGold = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == TType.I32) {
                            BonusDollor = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 13:
                        if (field.Type == TType.I32) {
                            BonusExp = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.I32) {
                            FailedExp = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.String) {
                            TalkMessage = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped whole, so a stream with extra fields still parses.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // ReadFieldEnd runs after every field, including skipped ones, keeping the
                // protocol's field framing balanced.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes fields in ascending ID order, 1 to 15, each only if flagged and, for the list and
        /// strings, non-null. An instance with nothing set writes just the wrapper and the stop
        /// marker.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("TrainingRaceDetail");
            oprot.WriteStructBegin(struc);
            // One TField is reused for every field. Each block overwrites Name, Type and ID before
            // WriteFieldBegin, so a new block must set all three.
            TField field = new TField();
            if (__isset.trainingLevel) {
                field.Name = "trainingLevel";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(TrainingLevel);
                oprot.WriteFieldEnd();
            }
            if (__isset.carType) {
                field.Name = "carType";
                field.Type = TType.I16;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI16(CarType);
                oprot.WriteFieldEnd();
            }
            // The null check must come first: with the flag set and Level null, reading
            // Level.Count below would throw a NullReferenceException.
            if (Level != null && __isset.level) {
                field.Name = "level";
                field.Type = TType.List;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                {
                    // The header declares byte elements and the current count, followed by each
                    // element in list order; for example, a list of 2, 5, 7 writes a header of
                    // Byte and 3, then three bytes.
                    oprot.WriteListBegin(new TList(TType.Byte, Level.Count));
                    foreach (byte _iter7 in Level)
                    {
                        oprot.WriteByte(_iter7);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.engineTAdd) {
                field.Name = "engineTAdd";
                field.Type = TType.I32;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(EngineTAdd);
                oprot.WriteFieldEnd();
            }
            if (__isset.turboTAdd) {
                field.Name = "turboTAdd";
                field.Type = TType.I32;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(TurboTAdd);
                oprot.WriteFieldEnd();
            }
            if (__isset.intakeTAdd) {
                field.Name = "intakeTAdd";
                field.Type = TType.I32;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(IntakeTAdd);
                oprot.WriteFieldEnd();
            }
            if (__isset.gearAdd) {
                field.Name = "gearAdd";
                field.Type = TType.I32;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(GearAdd);
                oprot.WriteFieldEnd();
            }
            if (__isset.color) {
                field.Name = "color";
                field.Type = TType.I32;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Color);
                oprot.WriteFieldEnd();
            }
            if (__isset.decalId) {
                field.Name = "decalId";
                field.Type = TType.Byte;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteByte(DecalId);
                oprot.WriteFieldEnd();
            }
            // A null LicenseText is omitted even when its flag is set, because WriteString has no
            // value to write.
            if (LicenseText != null && __isset.licenseText) {
                field.Name = "licenseText";
                field.Type = TType.String;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(LicenseText);
                oprot.WriteFieldEnd();
            }
            if (__isset.bonusGold) {
                field.Name = "bonusGold";
                field.Type = TType.I32;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BonusGold);
                oprot.WriteFieldEnd();
            }
            if (__isset.bonusDollor) {
                field.Name = "bonusDollor";
                field.Type = TType.I32;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BonusDollor);
                oprot.WriteFieldEnd();
            }
            if (__isset.bonusExp) {
                field.Name = "bonusExp";
                field.Type = TType.I32;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BonusExp);
                oprot.WriteFieldEnd();
            }
            if (__isset.failedExp) {
                field.Name = "failedExp";
                field.Type = TType.I32;
                field.ID = 14;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(FailedExp);
                oprot.WriteFieldEnd();
            }
            // Same null-and-flag condition as LicenseText, applied to field 15.
            if (TalkMessage != null && __isset.talkMessage) {
                field.Name = "talkMessage";
                field.Type = TType.String;
                field.ID = 15;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(TalkMessage);
                oprot.WriteFieldEnd();
            }
            // The stop marker is what ends Read's field loop on the receiving side.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Prints every property regardless of __isset, so an unset number shows as 0, and a null
        /// string appends nothing after its label.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("TrainingRaceDetail(");
            __sb.Append("TrainingLevel: ");
            __sb.Append(TrainingLevel);
            __sb.Append(",CarType: ");
            __sb.Append(CarType);
            __sb.Append(",Level: ");
            // StringBuilder.Append receives the list as an object and appends its ToString result.
            // For List<byte> that is the type name, not the element values.
            __sb.Append(Level);
            __sb.Append(",EngineTAdd: ");
            __sb.Append(EngineTAdd);
            __sb.Append(",TurboTAdd: ");
            __sb.Append(TurboTAdd);
            __sb.Append(",IntakeTAdd: ");
            __sb.Append(IntakeTAdd);
            __sb.Append(",GearAdd: ");
            __sb.Append(GearAdd);
            __sb.Append(",Color: ");
            __sb.Append(Color);
            __sb.Append(",DecalId: ");
            __sb.Append(DecalId);
            __sb.Append(",LicenseText: ");
            __sb.Append(LicenseText);
            __sb.Append(",BonusGold: ");
            __sb.Append(BonusGold);
            __sb.Append(",BonusDollor: ");
            __sb.Append(BonusDollor);
            __sb.Append(",BonusExp: ");
            __sb.Append(BonusExp);
            __sb.Append(",FailedExp: ");
            __sb.Append(FailedExp);
            __sb.Append(",TalkMessage: ");
            __sb.Append(TalkMessage);
            __sb.Append(")");
            return __sb.ToString();
        }
    }

}
