using Thrift.Protocol;
using Thrift.Transport;
using System.IO;
using System;

namespace BrariRio.thrift
{
//	/// <summary>
//	/// A generic utility for JSON marshalling and unmarshalling AbstractThrift objects.
//	/// </summary>
    public static class JSonMarshaller
    {
//		/// <summary>
//		/// Deserialize the thrift object from a JSON text
//		/// </summary>

		public static T deserialize<T>(byte[] payload) where T : TBase, new()
		{
			// The same stream backs both transport directions; only the read side is used here,
			// starting at position zero of the payload.
			MemoryStream mStream = new MemoryStream(payload); //writing to and reading from this buffer
			//This transport adapter wraps an IO stream (see the MemoryStream)
            TProtocol protocol = new TJSONProtocol(new TStreamTransport(mStream, mStream)); //translate the entity inside the memory stream
            // The new() constraint already guarantees a public parameterless constructor, so this
            // reflective call always succeeds for T.
            T res = (T) Activator.CreateInstance(typeof(T));  //New instance of the class name passed by the caller.
			res.Read(protocol);
			return res;
        }


//		/// <summary>
//		/// Serialize the thrift object into a JSON text
//		/// </summary>
        public static byte[] serialize<T>(T objectToSerialize) where T : TBase 
        {
            // Both transport directions share this stream; Write appends and ToArray returns every
            // byte written regardless of position.
            MemoryStream mStream = new MemoryStream();
            TTransport transport = new TStreamTransport(mStream, mStream);
            TProtocol protocol = new TJSONProtocol(transport);
            objectToSerialize.Write(protocol);
            // ToArray copies only the written length, not the stream's larger internal buffer.
            return mStream.ToArray();
        }
    }
}
