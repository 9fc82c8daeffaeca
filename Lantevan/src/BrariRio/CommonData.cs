/*
 * Builds and parses a message body made of a 32-bit id, a 16-bit data type and an optional byte
 * payload, placed after the header inherited from AbstractMessage. encode sizes the whole packet,
 * writes the header's own encoding, then writes the id and type in network byte order and finally
 * the payload. decode reverses this: it reads the header, checks its lengths, then reads the body
 * fields from just past the header. The id comes from Utils.getLongUUID when the object is built
 * and is replaced by decode.
 */
using System;
using System.IO;
using System.Net;
using BrariRio.Message;

namespace BrariRio
{
	public abstract class CommonData : AbstractMessage
	{
		public uint uuid;
		public ushort DataType;
		
		public CommonData (uint userID, uint gameID, uint servletID) : base(userID, gameID, servletID)
		{
			uuid = Utils.getLongUUID();
		}
		
		public CommonData () : base()
		{
			uuid = Utils.getLongUUID();
		}
		
		#region Properties
	
		public byte[] Data
		{
			set;
			get;
		}
		
		#endregion
		
		public override byte []encode ()
		{
			int dataLen = 6; // 包体长度固定 = uint + short = 4+2=6
			
			// Fixed header size before option bytes; e.g. no option data and a 10-byte Data give
			// totalLen = 20 + 6 + 10 = 36.
			int headerLen = 20;
			
			if (header.optionData != null) {
				headerLen += header.optionData.Length;	
			}
			
			if (Data != null) {	
				dataLen += Data.Length;
			}
			
			// Must be set before header.encode runs so the encoded header carries the final packet
			// length.
			header.totalLen = (uint)(headerLen + dataLen); // 包的总长度等于包头的长度加上包体的长度
			
			MemoryStream memStream = new MemoryStream((int)header.totalLen);
			memStream.Write(header.encode (), 0, (int)header.headerLen);
			BinaryWriter writer = new BinaryWriter(memStream);
			
			// The casts pick the signed overloads, which keep the same bits but write them
			// big-endian.
			writer.Write(IPAddress.HostToNetworkOrder((int)uuid));
			writer.Write(IPAddress.HostToNetworkOrder ((short)DataType));
			
			if (Data != null) {
				writer.Write (Data);
			}
			
			memStream.Seek(0, SeekOrigin.Begin);
			
			return memStream.ToArray ();
		}
		
		public override void decode (byte[] data, int index, int count)
		{
			header.decode (data, index, count);
			long headerLen = (long)header.headerLen;
			// The header must leave room for the 6 fixed body bytes inside count.
			if (headerLen < 0 || headerLen + 6 > count) {
				throw new IOException("Malformed packet header length");
			}
			// Payload length is what totalLen leaves after the header and the 6 fixed bytes.
			long bodyLen = (long)header.totalLen - headerLen - 6;
			if (bodyLen < 0) {
				throw new IOException("Malformed packet total length");
			}
			MemoryStream memStream = new MemoryStream(data, index + (int)headerLen, count - (int)headerLen);
			
			BinaryReader reader = new BinaryReader(memStream);
			
			uuid = (uint)IPAddress.NetworkToHostOrder (reader.ReadInt32 ());
			DataType = (ushort)IPAddress.NetworkToHostOrder (reader.ReadInt16 ());
			// The read is capped at the bytes left in the slice, so a short buffer gives a shorter
			// Data.
			Data = reader.ReadBytes ((int)Math.Min(bodyLen, memStream.Length - memStream.Position));
		}
		
		public override string dump()
		{
			return getHeader().dump() + " {uuid:" + uuid + ", dataType:" + DataType + "}";
		}
	}
}
