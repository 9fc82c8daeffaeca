// Stand-in for the old synchronous Apache Thrift C# runtime: the compact protocol, encoded as the Thrift spec gives it
// (field-id deltas, zigzag varints, bools folded into field headers, little-endian doubles).
using System;
using System.Collections.Generic;
using Thrift.Transport;

namespace Thrift.Protocol
{
	public class TCompactProtocol : TProtocol
	{
		private const byte STOP = 0, TRUE = 1, FALSE = 2, BYTE = 3, I16 = 4, I32 = 5, I64 = 6,
			DOUBLE = 7, BINARY = 8, LIST = 9, SET = 10, MAP = 11, STRUCT = 12;

		private readonly Stack<short> lastFieldStack = new Stack<short>();
		private short lastFieldId;
		private TField? pendingBoolField;
		private bool? pendingBoolValue;
		private readonly byte[] one = new byte[1];

		public TCompactProtocol(TTransport trans) : base(trans) { }

		private static byte CompactType(TType type)
		{
			switch (type)
			{
				case TType.Stop: return STOP;
				case TType.Bool: return TRUE;
				case TType.Byte: return BYTE;
				case TType.I16: return I16;
				case TType.I32: return I32;
				case TType.I64: return I64;
				case TType.Double: return DOUBLE;
				case TType.String: return BINARY;
				case TType.List: return LIST;
				case TType.Set: return SET;
				case TType.Map: return MAP;
				case TType.Struct: return STRUCT;
			}
			throw new ArgumentException("No compact type for " + type);
		}

		private static TType TypeOf(byte compact)
		{
			switch (compact & 0x0f)
			{
				case STOP: return TType.Stop;
				case TRUE: case FALSE: return TType.Bool;
				case BYTE: return TType.Byte;
				case I16: return TType.I16;
				case I32: return TType.I32;
				case I64: return TType.I64;
				case DOUBLE: return TType.Double;
				case BINARY: return TType.String;
				case LIST: return TType.List;
				case SET: return TType.Set;
				case MAP: return TType.Map;
				case STRUCT: return TType.Struct;
			}
			// An unknown type code throws InvalidOperationException here. The library's compact
			// protocol throws TProtocolException, so a handler written for that exception will not
			// catch this failure.
			throw new InvalidOperationException("Unknown compact type " + (compact & 0x0f));
		}

		private void WriteRaw(byte b) { one[0] = b; trans.Write(one, 0, 1); }

		private void WriteVarint(ulong n)
		{
			while ((n & ~0x7FUL) != 0)
			{
				WriteRaw((byte)((n & 0x7F) | 0x80));
				n >>= 7;
			}
			WriteRaw((byte)n);
		}

		private byte ReadRaw() { trans.ReadAll(one, 0, 1); return one[0]; }

		private ulong ReadVarint()
		{
			ulong result = 0;
			int shift = 0;
			while (true)
			{
				byte b = ReadRaw();
				result |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0) return result;
				shift += 7;
				if (shift > 63) throw new InvalidOperationException("Varint too long");
			}
		}

		private static ulong ZigZag(long n) { return (ulong)((n << 1) ^ (n >> 63)); }
		private static long UnZigZag(ulong n) { return (long)(n >> 1) ^ -(long)(n & 1); }

		public override void WriteStructBegin(TStruct struc)
		{
			lastFieldStack.Push(lastFieldId);
			lastFieldId = 0;
		}

		public override void WriteStructEnd() { lastFieldId = lastFieldStack.Pop(); }

		public override void WriteFieldBegin(TField field)
		{
			if (field.Type == TType.Bool) pendingBoolField = field;
			else WriteFieldHeader(field, CompactType(field.Type));
		}

		private void WriteFieldHeader(TField field, byte type)
		{
			int delta = field.ID - lastFieldId;
			if (delta > 0 && delta <= 15) WriteRaw((byte)(delta << 4 | type));
			else
			{
				WriteRaw(type);
				WriteVarint(ZigZag(field.ID));
			}
			lastFieldId = field.ID;
		}

		public override void WriteFieldEnd() { }
		public override void WriteFieldStop() { WriteRaw(STOP); }

		private void WriteCollectionBegin(TType elemType, int size)
		{
			if (size <= 14) WriteRaw((byte)(size << 4 | CompactType(elemType)));
			else
			{
				WriteRaw((byte)(0xf0 | CompactType(elemType)));
				WriteVarint((uint)size);
			}
		}

		public override void WriteListBegin(TList list) { WriteCollectionBegin(list.ElementType, list.Count); }
		public override void WriteListEnd() { }
		public override void WriteSetBegin(TSet set) { WriteCollectionBegin(set.ElementType, set.Count); }
		public override void WriteSetEnd() { }

		public override void WriteMapBegin(TMap map)
		{
			if (map.Count == 0) WriteRaw(0);
			else
			{
				WriteVarint((uint)map.Count);
				WriteRaw((byte)(CompactType(map.KeyType) << 4 | CompactType(map.ValueType)));
			}
		}

		public override void WriteMapEnd() { }

		public override void WriteBool(bool b)
		{
			if (pendingBoolField.HasValue)
			{
				WriteFieldHeader(pendingBoolField.Value, b ? TRUE : FALSE);
				pendingBoolField = null;
			}
			else WriteRaw(b ? TRUE : FALSE);
		}

		public override void WriteByte(byte b) { WriteRaw(b); }
		public override void WriteI16(short i16) { WriteVarint(ZigZag(i16)); }
		public override void WriteI32(int i32) { WriteVarint(ZigZag(i32)); }
		public override void WriteI64(long i64) { WriteVarint(ZigZag(i64)); }

		public override void WriteDouble(double d)
		{
			byte[] b = BitConverter.GetBytes(d);
			if (!BitConverter.IsLittleEndian) Array.Reverse(b);
			trans.Write(b, 0, 8);
		}

		public override void WriteBinary(byte[] b)
		{
			WriteVarint((uint)b.Length);
			trans.Write(b, 0, b.Length);
		}

		public override TStruct ReadStructBegin()
		{
			lastFieldStack.Push(lastFieldId);
			lastFieldId = 0;
			return new TStruct("");
		}

		public override void ReadStructEnd() { lastFieldId = lastFieldStack.Pop(); }

		public override TField ReadFieldBegin()
		{
			byte header = ReadRaw();
			byte type = (byte)(header & 0x0f);
			if (type == STOP) return new TField("", TType.Stop, 0);
			int delta = header >> 4;
			short id = delta == 0 ? (short)UnZigZag(ReadVarint()) : (short)(lastFieldId + delta);
			TField field = new TField("", TypeOf(type), id);
			if (field.Type == TType.Bool) pendingBoolValue = type == TRUE;
			lastFieldId = id;
			return field;
		}

		public override void ReadFieldEnd() { }

		public override TMap ReadMapBegin()
		{
			int size = (int)ReadVarint();
			byte kv = size == 0 ? (byte)0 : ReadRaw();
			return size == 0 ? new TMap(TType.Stop, TType.Stop, 0) : new TMap(TypeOf((byte)(kv >> 4)), TypeOf(kv), size);
		}

		public override void ReadMapEnd() { }

		private void ReadCollectionBegin(out TType elemType, out int size)
		{
			byte header = ReadRaw();
			size = (header >> 4) & 0x0f;
			if (size == 15) size = (int)ReadVarint();
			elemType = TypeOf(header);
		}

		public override TList ReadListBegin()
		{
			ReadCollectionBegin(out TType t, out int n);
			return new TList(t, n);
		}

		public override void ReadListEnd() { }

		public override TSet ReadSetBegin()
		{
			ReadCollectionBegin(out TType t, out int n);
			return new TSet(t, n);
		}

		public override void ReadSetEnd() { }

		public override bool ReadBool()
		{
			if (pendingBoolValue.HasValue)
			{
				bool b = pendingBoolValue.Value;
				pendingBoolValue = null;
				return b;
			}
			return ReadRaw() == TRUE;
		}

		public override byte ReadByte() { return ReadRaw(); }
		public override short ReadI16() { return (short)UnZigZag(ReadVarint()); }
		public override int ReadI32() { return (int)UnZigZag(ReadVarint()); }
		public override long ReadI64() { return UnZigZag(ReadVarint()); }

		public override double ReadDouble()
		{
			byte[] b = new byte[8];
			trans.ReadAll(b, 0, 8);
			if (!BitConverter.IsLittleEndian) Array.Reverse(b);
			return BitConverter.ToDouble(b, 0);
		}

		public override byte[] ReadBinary()
		{
			int len = (int)ReadVarint();
			byte[] b = new byte[len];
			if (len > 0) trans.ReadAll(b, 0, len);
			return b;
		}
	}
}
