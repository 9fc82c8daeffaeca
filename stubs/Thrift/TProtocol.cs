// Stand-in for the old synchronous Apache Thrift C# runtime: the protocol base and its small value types.
using Thrift.Transport;

namespace Thrift.Protocol
{
	public enum TType : byte
	{
		Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
		String = 11, Struct = 12, Map = 13, Set = 14, List = 15
	}

	public struct TStruct
	{
		public TStruct(string name) { Name = name; }
		public string Name { get; set; }
	}

	public struct TField
	{
		public TField(string name, TType type, short id) { Name = name; Type = type; ID = id; }
		public string Name { get; set; }
		public TType Type { get; set; }
		public short ID { get; set; }
	}

	public struct TList
	{
		public TList(TType elementType, int count) { ElementType = elementType; Count = count; }
		public TType ElementType { get; set; }
		public int Count { get; set; }
	}

	public struct TSet
	{
		public TSet(TType elementType, int count) { ElementType = elementType; Count = count; }
		public TType ElementType { get; set; }
		public int Count { get; set; }
	}

	public struct TMap
	{
		public TMap(TType keyType, TType valueType, int count) { KeyType = keyType; ValueType = valueType; Count = count; }
		public TType KeyType { get; set; }
		public TType ValueType { get; set; }
		public int Count { get; set; }
	}

	/// <summary>
	/// Unlike the library's TProtocol, this base has no message methods (WriteMessageBegin,
	/// ReadMessageBegin and their ends) and no Transport property. Only bare structs can be
	/// encoded, and subclasses reach the transport through the protected trans field.
	/// </summary>
	public abstract class TProtocol
	{
		protected TTransport trans;

		protected TProtocol(TTransport trans) { this.trans = trans; }

		public abstract void WriteStructBegin(TStruct struc);
		public abstract void WriteStructEnd();
		public abstract void WriteFieldBegin(TField field);
		public abstract void WriteFieldEnd();
		public abstract void WriteFieldStop();
		public abstract void WriteMapBegin(TMap map);
		public abstract void WriteMapEnd();
		public abstract void WriteListBegin(TList list);
		public abstract void WriteListEnd();
		public abstract void WriteSetBegin(TSet set);
		public abstract void WriteSetEnd();
		public abstract void WriteBool(bool b);
		public abstract void WriteByte(byte b);
		public abstract void WriteI16(short i16);
		public abstract void WriteI32(int i32);
		public abstract void WriteI64(long i64);
		public abstract void WriteDouble(double d);
		public abstract void WriteBinary(byte[] b);
		public virtual void WriteString(string s) { WriteBinary(System.Text.Encoding.UTF8.GetBytes(s)); }

		public abstract TStruct ReadStructBegin();
		public abstract void ReadStructEnd();
		public abstract TField ReadFieldBegin();
		public abstract void ReadFieldEnd();
		public abstract TMap ReadMapBegin();
		public abstract void ReadMapEnd();
		public abstract TList ReadListBegin();
		public abstract void ReadListEnd();
		public abstract TSet ReadSetBegin();
		public abstract void ReadSetEnd();
		public abstract bool ReadBool();
		public abstract byte ReadByte();
		public abstract short ReadI16();
		public abstract int ReadI32();
		public abstract long ReadI64();
		public abstract double ReadDouble();
		public abstract byte[] ReadBinary();
		public virtual string ReadString() { return System.Text.Encoding.UTF8.GetString(ReadBinary()); }
	}

	public static class TProtocolUtil
	{
		/// <summary>Reads and drops one value of the given type, containers and structs included.</summary>
		public static void Skip(TProtocol prot, TType type)
		{
			switch (type)
			{
				case TType.Bool: prot.ReadBool(); break;
				case TType.Byte: prot.ReadByte(); break;
				case TType.I16: prot.ReadI16(); break;
				case TType.I32: prot.ReadI32(); break;
				case TType.I64: prot.ReadI64(); break;
				case TType.Double: prot.ReadDouble(); break;
				case TType.String: prot.ReadBinary(); break;
				case TType.Struct:
					prot.ReadStructBegin();
					while (true)
					{
						TField field = prot.ReadFieldBegin();
						if (field.Type == TType.Stop) break;
						Skip(prot, field.Type);
						prot.ReadFieldEnd();
					}
					prot.ReadStructEnd();
					break;
				case TType.Map:
					TMap map = prot.ReadMapBegin();
					for (int i = 0; i < map.Count; i++) { Skip(prot, map.KeyType); Skip(prot, map.ValueType); }
					prot.ReadMapEnd();
					break;
				case TType.Set:
					TSet set = prot.ReadSetBegin();
					for (int i = 0; i < set.Count; i++) Skip(prot, set.ElementType);
					prot.ReadSetEnd();
					break;
				case TType.List:
					TList list = prot.ReadListBegin();
					for (int i = 0; i < list.Count; i++) Skip(prot, list.ElementType);
					prot.ReadListEnd();
					break;
			}
		}
	}
}
