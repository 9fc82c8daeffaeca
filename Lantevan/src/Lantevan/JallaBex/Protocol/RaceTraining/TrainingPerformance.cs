/*
 * Holds one round's performance record, a perfect-start flag and three shift counts, and moves it
 * to and from a Thrift protocol. Each property setter also raises the matching flag in __isset.
 * Write emits only the fields whose flag is raised, so a value left at its default is omitted
 * rather than sent as zero or false. Read walks the incoming fields until the stop marker, routes
 * each one by its ID through the same setters (raising the flags as it goes), and skips any field
 * whose ID or wire type it does not expect. An instance that is read and then written sends back
 * the same set of fields it received.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
    /// <summary>
    /// 回合表现：完美起步及各档位换挡次数
    /// </summary> 
    [Serializable]
    public class TrainingPerformance : TBase
    {
        /// <summary>
        /// Assigning these backing fields directly would not raise the __isset flag, so Write would
        /// leave the value out; within this class they are only changed through the properties.
        /// </summary>
        private bool _isPerfectStart;
        /// <summary>
        /// The counts are C# bytes, so each runs from 0 to 255 and travels as a single Thrift byte.
        /// </summary>
        private byte _perfectShiftCount;
        private byte _greatShiftCount;
        private byte _goodShiftCount;

        /// <summary>
        /// Presence flags, one per field: all start false, and only the property setters set them
        /// true. Nothing in this class clears a flag, so once a property has been assigned, that
        /// field stays in Write's output.
        /// </summary>
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool isPerfectStart;
            public bool perfectShiftCount;
            public bool greatShiftCount;
            public bool goodShiftCount;
        }

        public TrainingPerformance() {
        }

        public bool IsPerfectStart {
            get {
                return _isPerfectStart;
            }
            // Assigning false still marks field 1 present, so Write then sends an explicit false
            // instead of omitting the field.
            set {
                __isset.isPerfectStart = true;
                this._isPerfectStart = value;
            }
        }

        public byte PerfectShiftCount {
            get {
                return _perfectShiftCount;
            }
            set {
                __isset.perfectShiftCount = true;
                this._perfectShiftCount = value;
            }
        }

        public byte GreatShiftCount {
            get {
                return _greatShiftCount;
            }
            set {
                __isset.greatShiftCount = true;
                this._greatShiftCount = value;
            }
        }

        public byte GoodShiftCount {
            get {
                return _goodShiftCount;
            }
            set {
                __isset.goodShiftCount = true;
                this._goodShiftCount = value;
            }
        }

        /// <summary>
        /// Fills this instance from iprot. Fields absent from the stream keep their current values
        /// and flags, so reading into a reused instance can leave earlier values in place.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            iprot.ReadStructBegin();
            // Loops until the Stop marker that Write's WriteFieldStop produces. Fields may arrive
            // in any order because each one is dispatched by its ID.
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A known ID with an unexpected wire type is skipped, not read, leaving
                        // the property and its flag untouched; for example, field 2 sent as I32
                        // leaves PerfectShiftCount at its prior value.
                        if (field.Type == TType.Bool) {
                            IsPerfectStart = iprot.ReadBool();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Byte) {
                            PerfectShiftCount = iprot.ReadByte();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Byte) {
                            GreatShiftCount = iprot.ReadByte();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.Byte) {
                            GoodShiftCount = iprot.ReadByte();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped whole, so a stream carrying extra fields still
                    // parses.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes fields in ID order 1 to 4, each only if its flag is set. An instance with no
        /// flags set writes just the struct wrapper and the stop marker.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("TrainingPerformance");
            oprot.WriteStructBegin(struc);
            // One TField is reused for every field. Name, Type and ID are overwritten before each
            // WriteFieldBegin, so any new field block must set all three.
            TField field = new TField();
            if (__isset.isPerfectStart) {
                field.Name = "isPerfectStart";
                field.Type = TType.Bool;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(IsPerfectStart);
                oprot.WriteFieldEnd();
            }
            if (__isset.perfectShiftCount) {
                field.Name = "perfectShiftCount";
                field.Type = TType.Byte;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteByte(PerfectShiftCount);
                oprot.WriteFieldEnd();
            }
            if (__isset.greatShiftCount) {
                field.Name = "greatShiftCount";
                field.Type = TType.Byte;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteByte(GreatShiftCount);
                oprot.WriteFieldEnd();
            }
            if (__isset.goodShiftCount) {
                field.Name = "goodShiftCount";
                field.Type = TType.Byte;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteByte(GoodShiftCount);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Prints every property regardless of __isset, so an unset count shows as 0 and looks the
        /// same as a count that was sent as zero.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("TrainingPerformance(");
            __sb.Append("IsPerfectStart: ");
            __sb.Append(IsPerfectStart);
            __sb.Append(",PerfectShiftCount: ");
            __sb.Append(PerfectShiftCount);
            __sb.Append(",GreatShiftCount: ");
            __sb.Append(GreatShiftCount);
            __sb.Append(",GoodShiftCount: ");
            __sb.Append(GoodShiftCount);
            __sb.Append(")");
            return __sb.ToString();
        }
    }

}
