/*
 * Converts between raw byte frames and Thrift messages, using a factory that maps each message
 * type to a short index. decode rewrites each EventRawData as an EventAppMsg built from that index
 * and the remaining bytes, and passes other events through in order. encode does the reverse,
 * prefixing the serialized message with its index.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using MessageEngine;

namespace com.ft.core
{
	internal class ThriftCodec : Codec
	{
		private IGameMessageFactory msgFactory;

		public ThriftCodec(IGameMessageFactory msgFactory)
		{
			this.msgFactory = msgFactory;
		}

		public void reset()
		{
		}

		public void decode(List<NetEvent> input, List<NetEvent> output)
		{
			using (List<NetEvent>.Enumerator enumerator = input.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					NetEvent current = enumerator.Current;
					if (current is EventRawData)
					{
						EventRawData eventRawData = (EventRawData)current;
						byte[] data = eventRawData.getData();
						ByteBuffer byteBuffer = new ByteBuffer(data);
						byteBuffer.flip();
						short index = byteBuffer.readShort();
						// The first two bytes hold the index, so a 10-byte frame yields an 8-byte
						// message body.
						data = byteBuffer.readBytes(data.Length - 2);
						TBase msg = msgFactory.create(index, data);
						EventAppMsg item = new EventAppMsg(msg, eventRawData.getChannel());
                        output.Add(item);
					}
					else
					{
						output.Add(current);
					}
				}
			}
		}

        public NetEvent encode(NetEvent input)
		{
			if (input is EventAppMsg)
			{
				EventAppMsg eventAppMsg = (EventAppMsg)input;
				if (eventAppMsg.getMessage() is TBase)
				{
					TBase tBase = (TBase)eventAppMsg.getMessage();
					short index = msgFactory.getIndex(tBase);
					byte[] buf = msgFactory.serialize(tBase);
					ByteBuffer byteBuffer = new ByteBuffer();
					byteBuffer.writeShort(index);
					byteBuffer.writeBytes(buf);
					return new EventRawData(byteBuffer.toArray(), input.getChannel());
				}
				// An app message whose payload is not a TBase is not encoded, and the method
				// returns null instead of the original event.
				return null;
			}
            return input;
		}

	}
}
