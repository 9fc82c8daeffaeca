using Thrift.Protocol;
using Thrift.Transport;
using System.IO;
using System;
using Thrift;

namespace BrariRio.thrift
{
	/// <summary>
	/// A generic utility for Compact marshalling and unmarshalling AbstractThrift objects.
	/// </summary>
    public static class CompactMarshaller
    {
		/// <summary>
		/// Deserialize the thrift object from compact binary data
		/// </summary>
		public static T deserialize<T>(byte[] payload) where T : TBase, new()
		{
			// Payload must hold exactly one compact-encoded object; Read consumes from position
			// zero.
			MemoryStream mStream = new MemoryStream(payload); //writing to and reading from this buffer
			TProtocol protocol = new TCompactProtocol (new TStreamTransport(mStream, mStream)); //translate the entity inside the memory stream
			// Guaranteed to succeed because T carries the new() constraint.
			T res = (T) Activator.CreateInstance(typeof(T));  //New instance of the class name passed by the caller.
			res.Read(protocol);
			return res;
        }

		/// <summary>
		/// Serialize the thrift object into compact binary data
		/// </summary>
        public static byte[] serialize<T>(T objectToSerialize) where T : TBase 
        {
			// Output must be decoded with the compact deserializer; the JSON one cannot read it.
			MemoryStream mStream = new MemoryStream();
			TProtocol protocol = new TCompactProtocol(new TStreamTransport(mStream, mStream));
            objectToSerialize.Write(protocol);
			// Returns only the bytes written, trimmed to length.
			return mStream.ToArray();
        }
    }
}
