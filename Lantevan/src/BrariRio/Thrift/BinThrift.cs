/*
 * Turns Thrift objects into byte arrays and back with the binary protocol over an in-memory
 * stream, and deserialize fills a new T from the payload.
 */
using System.IO;
using Thrift;
using Thrift.Transport;
using Thrift.Protocol;

namespace BrariRio.Thrift {
	public static class BinThrift {
		public static T deserialize<T>(byte[] payload) where T : TBase, new() {
			MemoryStream ms = new MemoryStream(payload);
			TProtocol protocol = new TBinaryProtocol(new TStreamTransport(ms, ms));
			T obj = new T();
			obj.Read(protocol);
			return obj;
		}
		
		public static byte[] serialize(TBase objectToSerialize) {
			MemoryStream ms = new MemoryStream();
			TProtocol protocol = new TBinaryProtocol(new TStreamTransport(ms, ms));
			objectToSerialize.Write(protocol);
			// ToArray returns every byte written, whatever the stream position.
			return ms.ToArray();
		}
	}
}
