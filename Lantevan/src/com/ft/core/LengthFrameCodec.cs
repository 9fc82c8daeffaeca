/*
 * Splits a raw byte stream into frames, each led by a 4-byte big-endian length, and adds that
 * length header when encoding. Unread bytes stay in decodeBuf between decode calls, and length
 * holds the body size still awaited, with 0 meaning the header is not yet read. adjust is added to
 * the header on decode and subtracted on encode. For example, with adjust 0, the bytes 00 00 00 03
 * 61 62 63 give one 3-byte frame.
 */
using System.Collections.Generic;

namespace com.ft.core
{
    internal class LengthFrameCodec : Codec
    {
        private int length;
        private int adjust;

        public LengthFrameCodec()
        {
            adjust = 0;
        }

        public LengthFrameCodec(int adjust)
        {
            this.adjust = adjust;
        }

        private ByteBuffer decodeBuf = new ByteBuffer();

        public void reset()
        {
            length = 0;
            decodeBuf = new ByteBuffer();
        }

        /// <summary>
        /// Non-raw events pass through unchanged. Whatever happens, the finally block replaces
        /// decodeBuf with a copy of its unread bytes only, so the next call starts with the
        /// leftover bytes at position 0.
        /// </summary>
        public void decode(List<NetEvent> input, List<NetEvent> output)
        {
            try
            {
                foreach (NetEvent e in input)
                {
                    if (e is EventRawData)
                    {
                        EventRawData rawEvent = (EventRawData)e;
                        byte[] data = rawEvent.getData();
                        // Appends after the leftover bytes; flip then rewinds to the first unread
                        // byte.
                        decodeBuf.writeBytes(data);
                        decodeBuf.flip();

                        while (true)
                        {
                            if (length == 0)
                            {
                                if (decodeBuf.remainSize() >= sizeof(int))
                                {
                                    length = decodeBuf.readInt() + adjust;
                                    // A negative length resets the state and the exception goes to
                                    // the caller; a length of 0 yields an empty frame.
                                    if (length < 0)
                                    {
                                        reset();
                                        throw new System.IO.IOException("Invalid frame length");
                                    }
                                }
                                else
                                {
                                    // 小于4字节，数据包不够
                                    return;
                                }
                            }
                            if (decodeBuf.remainSize() >= length)
                            {
                                byte[] dataPackage = decodeBuf.readBytes(length);
                                // Each frame is tied to the channel of the event it came from.
                                EventRawData dataPackageEvent = new EventRawData(dataPackage, e.getChannel());
                                output.Add(dataPackageEvent);
                                length = 0;
                            }
                            else
                            {
                                // A partial frame waits for more data; length keeps its value for
                                // the next call.
                                break;
                            }
                        }
                    }
                    else
                    {
                        output.Add(e);
                    }
                }
            }
            finally
            {
                // rebuild buffer
                decodeBuf = decodeBuf.clone();
            }
        }

        /// <summary>
        /// Only raw data can be encoded; any other event throws. A 5-byte payload with adjust 0
        /// becomes 00 00 00 05 followed by those 5 bytes, 9 bytes in all.
        /// </summary>
        public NetEvent encode(NetEvent input)
        {
            if (input is EventRawData)
            {
                EventRawData rawEvent = (EventRawData)input;
                byte[] data = rawEvent.getData();
                ByteBuffer buff = new ByteBuffer();
                buff.writeInt(data.Length - adjust);
                buff.writeBytes(data);
                return new EventRawData(buff.toArray(), input.getChannel());
            }
            else
            {
                throw new System.Exception("Not supported!");
            }
        }
    }
}
