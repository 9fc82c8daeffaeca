/*
 * Passes each transport message, with a context object from the caller, to the typed onMessage
 * overload for its class. dispatch gets the class index from the factory given to the constructor
 * and casts to the class for that index, so the case numbers must match the factory's numbering.
 */
using com.ft.core;
using Thrift.Protocol;

namespace com.ft.protocol.transport
{
	/// <summary>
	/// Hands each transport message to the onMessage overload of its class. Subclasses override
	/// the overloads they handle; the others ignore the message.
	/// </summary>
	public class MessageCracker
	{
		private IGameMessageFactory msgFactory;

		public MessageCracker(IGameMessageFactory factory)
		{
			msgFactory = factory;
		}

		public void dispatch(object msg, object obj)
		{
			// An index with no case, such as the -1 MessageFactory returns for an unlisted class,
			// drops the message. A msg that is not a TBase throws InvalidCastException here.
			switch (msgFactory.getIndex((TBase)msg))
			{
				case 1: onMessage((LogonRequest)msg, obj); break;
				case 2: onMessage((LogonResponse)msg, obj); break;
				case 3: onMessage((LogoutRequest)msg, obj); break;
				case 4: onMessage((LogoutResponse)msg, obj); break;
				case 5: onMessage((AppMsg)msg, obj); break;
				case 6: onMessage((ResendRequest)msg, obj); break;
				case 7: onMessage((SequenceReset)msg, obj); break;
				case 8: onMessage((Heartbeat)msg, obj); break;
			}
		}

		public virtual void onMessage(LogonRequest msg, object obj) { }
		public virtual void onMessage(LogonResponse msg, object obj) { }
		public virtual void onMessage(LogoutRequest msg, object obj) { }
		public virtual void onMessage(LogoutResponse msg, object obj) { }
		public virtual void onMessage(AppMsg msg, object obj) { }
		public virtual void onMessage(ResendRequest msg, object obj) { }
		public virtual void onMessage(SequenceReset msg, object obj) { }
		public virtual void onMessage(Heartbeat msg, object obj) { }
	}
}
