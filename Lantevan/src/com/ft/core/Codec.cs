using System.Collections.Generic;
using System.Net;
using Thrift.Protocol;

namespace com.ft.core
{
	/// <summary>
	/// One stage of the codec chain: decode turns the events of input into those of output,
	/// encode turns one outgoing event into the next stage's form.
	/// </summary>
	public interface Codec
	{
		void reset();
		void decode(List<NetEvent> input, List<NetEvent> output);
		NetEvent encode(NetEvent input);
	}

	/// <summary>Receives the addresses a host name resolved to, or null when the lookup failed.</summary>
	public delegate void DnsLookup(List<IPAddress> addressList);

	/// <summary>Maps message classes to their wire index and bytes, and back.</summary>
	public interface IGameMessageFactory
	{
		short getIndex(TBase msg);
		byte[] serialize(TBase msg);
		TBase create(int index, byte[] data);
	}

	/// <summary>Hands a message to the handler of its class.</summary>
	public interface IGameMessageCracker
	{
		void dispatch(TBase msg, object obj);
	}
}
