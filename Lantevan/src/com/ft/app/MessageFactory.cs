/*
 * Maps messages to a short wire index and to Thrift compact-protocol bytes, and back. getIndex
 * keys on the runtime type's full name. serialize writes into a memory buffer, and create reverses
 * serialize for index 1.
 */
using System.Collections.Generic;
using System.IO;
using com.ft.core;

namespace com.ft.app
{
	/// <summary>The demo application's message table: AppRequest is its only message.</summary>
	public class MessageFactory : IGameMessageFactory
	{
		private Dictionary<string, short> indexDict = new Dictionary<string, short>();

		public MessageFactory()
		{
			indexDict.Add("com.ft.app.AppRequest", 1);
		}

		/// <summary>
		/// Unknown classes give -1. The key must match GetType().ToString() exactly, namespace
		/// included.
		/// </summary>
		public short getIndex(Thrift.Protocol.TBase msg)
		{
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
			msg.Write(new Thrift.Protocol.TCompactProtocol(new Thrift.Transport.TStreamTransport(m, m)));
			return m.ToArray();
		}

		public Thrift.Protocol.TBase create(int index, byte[] data)
		{
			MemoryStream m = new MemoryStream(data);
			// Any index other than 1 yields null, and the data is left unread.
			Thrift.Protocol.TBase msg = index == 1 ? new AppRequest() : null;
			if (msg != null)
			{
				msg.Read(new Thrift.Protocol.TCompactProtocol(new Thrift.Transport.TStreamTransport(m, m)));
			}
			return msg;
		}
	}
}
