/*
 * Holds three integer experience values (win, lose, give-up) as a Thrift struct. Each property
 * setter sets a flag in __isset. Write emits only the flagged fields, under IDs 1 to 3. Read fills
 * the properties through those same setters, so after a read, only fields that arrived with the
 * I32 type are flagged and written back out. Unknown IDs and mismatched types are skipped, so a
 * stream with extra or differently typed fields still parses.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.JallaBex.Protocol.Common
{
    [Serializable]
    public class PVPExp : TBase
    {
        /// <summary>
        /// Records which fields were assigned, and Write checks it, so a value left at its default
        /// 0 without a setter call is never sent.
        /// </summary>
        public PVPExp.Isset __isset;
        private int _winExp;

        private int _loseExp;

        private int _giveupExp;

        public PVPExp()
        {
        }

        public int WinExp
        {
            get
            {
                return this._winExp;
            }
            set
            {
                // Any assignment, including 0, marks the field for Write.
                this.__isset.winExp = true;
                this._winExp = value;
            }
        }

        public int LoseExp
        {
            get
            {
                return this._loseExp;
            }
            set
            {
                this.__isset.loseExp = true;
                this._loseExp = value;
            }
        }

        public int GiveupExp
        {
            get
            {
                return this._giveupExp;
            }
            set
            {
                this.__isset.giveupExp = true;
                this._giveupExp = value;
            }
        }

        /// <summary>
        /// Loops until the Stop marker. Field order in the stream does not matter, and a repeated
        /// ID overwrites the earlier value.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            iprot.ReadStructBegin();
            for (; ; )
            {
                TField tfield = iprot.ReadFieldBegin();
                if (tfield.Type == TType.Stop)
                {
                    break;
                }
                int id = tfield.ID;
                switch (id)
                {
                    case 1:
                        {
                            // A field 1 of any other type is skipped rather than read, which
                            // leaves WinExp and its flag unchanged.
                            if (tfield.Type == TType.I32)
                            {
                                this.WinExp = iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, tfield.Type);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (tfield.Type == TType.I32)
                            {
                                this.LoseExp = iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, tfield.Type);
                            }
                            break;
                        }
                    case 3:
                        {
                            if (tfield.Type == TType.I32)
                            {
                                this.GiveupExp = iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, tfield.Type);
                            }
                            break;
                        }
                    // Unknown IDs are consumed with Skip so the stream stays aligned for the next
                    // field header.
                    default:
                        {
                            TProtocolUtil.Skip(iprot, tfield.Type);
                            break;
                        }
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes the flagged fields in ID order and ends with a Stop field, which is what Read
        /// needs to end its loop.
        /// </summary>
        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("PVPExp");
            oprot.WriteStructBegin(struc);
            // One TField instance is reused, and each block sets Name, Type and ID again before
            // WriteFieldBegin.
            TField field = new TField();
            if (this.__isset.winExp)
            {
                field.Name = "winExp";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(this.WinExp);
                oprot.WriteFieldEnd();
            }
            if (this.__isset.loseExp)
            {
                field.Name = "loseExp";
                field.Type = TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(this.LoseExp);
                oprot.WriteFieldEnd();
            }
            if (this.__isset.giveupExp)
            {
                field.Name = "giveupExp";
                field.Type = TType.I32;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(this.GiveupExp);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Prints all three values whatever their flags, so an unset field shows as 0.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder("PVPExp(");
            stringBuilder.Append("WinExp: ");
            stringBuilder.Append(this.WinExp);
            stringBuilder.Append(",LoseExp: ");
            stringBuilder.Append(this.LoseExp);
            stringBuilder.Append(",GiveupExp: ");
            stringBuilder.Append(this.GiveupExp);
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Per-field presence flags, all false in a new instance because the constructor leaves the
        /// struct at its default.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool winExp;

            public bool loseExp;

            public bool giveupExp;
        }

    }
}
