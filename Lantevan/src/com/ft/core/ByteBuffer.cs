/*
 * Reads and writes big-endian binary data in one growable MemoryStream shared by a BinaryWriter
 * and a BinaryReader, so reads and writes move the same position. Integers are converted to
 * network byte order, so writeInt(1) stores 00 00 00 01. The usual order is write, then flip to
 * rewind, then read; remainSize and remainData measure from the current position to the end.
 */
using System;
using System.IO;
using System.Net;

namespace com.ft.core
{
    internal class ByteBuffer
    {
        private MemoryStream memStream;
        private BinaryWriter binWriter;
        private BinaryReader binReader;

        public ByteBuffer()
        {
            memStream = new MemoryStream();
            binWriter = new BinaryWriter(memStream);
            binReader = new BinaryReader(memStream);
        }

        /// <summary>
        /// The stream is rewound after the copy so the data is ready to read.
        /// </summary>
        public ByteBuffer(byte[] data)
        {
            memStream = new MemoryStream();
            binWriter = new BinaryWriter(memStream);
            binReader = new BinaryReader(memStream);
            binWriter.Write(data);
            memStream.Seek(0, SeekOrigin.Begin);
        }
        
        /// <summary>
        /// Copies only the unread bytes. The clone's position is left at its end, so it is ready
        /// for appending rather than reading.
        /// </summary>
        public ByteBuffer clone()
        {
            ByteBuffer buf = new ByteBuffer();

            buf.writeBytes(remainData());

            return buf;
        }

        public long remainSize()
        {
            return memStream.Length - memStream.Position;
        }

        public long capacity()
        {
            return memStream.Length;
        }

        public long position()
        {
            return memStream.Position;
        }

        public void writeShort(short value)
        {
            // !! Plateform Related !!
            short hValue = IPAddress.HostToNetworkOrder(value);
            binWriter.Write(hValue);
        }

        // 写入 int方法
        public void writeInt(int value)
        {
            int hValue = IPAddress.HostToNetworkOrder(value);
            binWriter.Write(hValue);
        }

        public void writeLong(long value)
        {
            long hValue = IPAddress.HostToNetworkOrder(value);
            binWriter.Write(hValue);
        }

        public void writeBytes(byte[] data)
        {
            binWriter.Write(data);
        }

        public void writeBytes(byte[] data, int offset, int size)
        {
            binWriter.Write(data, offset, size);
        }

        public byte[] toArray()
        {
            return memStream.ToArray();
        }

        public byte[] remainData()
        {
            byte[] data = new byte[memStream.Length - memStream.Position];
            // GetBuffer returns the whole backing array, which can be longer than Length, so only
            // the span from Position to Length is copied.
            Array.Copy(memStream.GetBuffer(), memStream.Position, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Only rewinds; nothing is truncated, so a write after flip overwrites from the start.
        /// </summary>
        public void flip()
        {
            memStream.Seek(0, SeekOrigin.Begin);
        }

        public short readShort()
        {
            short nValue = binReader.ReadInt16();
            short Out = IPAddress.NetworkToHostOrder(nValue);
            return Out;
        }

        public int readInt()
        {
            int nValue = binReader.ReadInt32();
            int Out = IPAddress.NetworkToHostOrder(nValue);
            return Out;
        }

        public long readLong()
        {
            long nValue = binReader.ReadInt64();
            long Out = IPAddress.NetworkToHostOrder(nValue);
            return Out;
        }

        /// <summary>
        /// Near the end of the stream, BinaryReader.ReadBytes returns fewer bytes than requested.
        /// </summary>
        public byte[] readBytes(int size)
        {
            return binReader.ReadBytes(size);
        }

        /// <summary>
        /// If fewer than size bytes remain, the short array makes Array.Copy throw.
        /// </summary>
        public void readBytes(byte[] data, int offset, int size)
        {
            byte[] result = binReader.ReadBytes(size);
            Array.Copy(result, 0, data, offset, size);
        }
    }
}
