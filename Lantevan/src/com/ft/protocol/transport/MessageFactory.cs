/*
 * Two lists give each transport class its index: the constructor's table serves getIndex, and the
 * switch in create serves decoding, so a class needs the same number in both. serialize writes a
 * message with TCompactProtocol into a MemoryStream and returns the bytes. create reads bytes back
 * into a new instance of the class chosen by index.
 */
using System.Collections.Generic;
using System.IO;
using com.ft.core;

namespace com.ft.protocol.transport
{
	/// <summary>
	/// The transport layer's index table: maps each transport message class to the index written
	/// before its body in a frame, and back. Bodies use Thrift's compact protocol.
	/// </summary>
	public class MessageFactory : IGameMessageFactory
	{
		private Dictionary<string, short> indexDict = new Dictionary<string, short>();

		public MessageFactory()
		{
			add(1, "com.ft.protocol.transport.LogonRequest");
			add(2, "com.ft.protocol.transport.LogonResponse");
			add(3, "com.ft.protocol.transport.LogoutRequest");
			add(4, "com.ft.protocol.transport.LogoutResponse");
			add(5, "com.ft.protocol.transport.AppMsg");
			add(6, "com.ft.protocol.transport.ResendRequest");
			add(7, "com.ft.protocol.transport.SequenceReset");
			add(8, "com.ft.protocol.transport.Heartbeat");
		}

		private void add(short index, string messageClass)
		{
			// Dictionary.Add throws ArgumentException when a class name is added twice, so a
			// repeated entry makes the constructor fail.
			indexDict.Add(messageClass, index);
		}

		public short getIndex(Thrift.Protocol.TBase msg)
		{
			// The key is the full type name, so a class in another namespace, or a subclass of a
			// listed class, gets -1.
			string messageClass = msg.GetType().ToString();
			if (indexDict.ContainsKey(messageClass))
			{
				return indexDict[messageClass];
			}
			return -1;
		}

		public byte[] serialize(Thrift.Protocol.TBase msg)
		{
			MemoryStream m = new MemoryStream();
			Thrift.Protocol.TProtocol oprot = new Thrift.Protocol.TCompactProtocol(
				new Thrift.Transport.TStreamTransport(m, m));
			msg.Write(oprot);
			return m.ToArray();
		}

		public Thrift.Protocol.TBase create(int index, byte[] data)
		{
			Thrift.Protocol.TBase msg = null;
			MemoryStream m = new MemoryStream(data);
			Thrift.Protocol.TProtocol iprot = new Thrift.Protocol.TCompactProtocol(
				new Thrift.Transport.TStreamTransport(m, m));
			switch (index)
			{
				case 1: msg = new LogonRequest(); break;
				case 2: msg = new LogonResponse(); break;
				case 3: msg = new LogoutRequest(); break;
				case 4: msg = new LogoutResponse(); break;
				case 5: msg = new AppMsg(); break;
				case 6: msg = new ResendRequest(); break;
				case 7: msg = new SequenceReset(); break;
				case 8: msg = new Heartbeat(); break;
				// An unknown index returns null and leaves data unread.
				default: msg = null; break;
			}
			if (msg != null)
			{
				msg.Read(iprot);
			}
			return msg;
		}
	}
}
