using System.Collections.Generic;
using Thrift.Protocol;

namespace com.ft.transport
{
	/// <summary>
	/// Keeps a session's sequence numbers, the next to send and the next expected from the peer,
	/// and the messages sent, by sequence number, so they can be sent again.
	/// </summary>
	public interface MessageStore
	{
		int GetNextSenderMsgSeqNum();
		void IncrNextSenderMsgSeqNum();
		int GetNextTargetMsgSeqNum();
		void IncrNextTargetMsgSeqNum();
		void SetNextTargetMsgSeqNum(int seq);
		void Set(int seq, TBase msg);
		void Get(int from, int to, List<TBase> messages);
		void Reset();
		void Reset(int target, int sender);
	}

	public interface MessageStoreFactory
	{
		MessageStore Create(int target, int sender);
	}

	public class MemoryStoreFactory : MessageStoreFactory
	{
		public MessageStore Create(int target, int sender)
		{
			return new MemoryStore(target, sender);
		}
	}

	/// <summary>A message store in memory. Reset starts both sequences again at 1 and forgets what was sent.</summary>
	public class MemoryStore : MessageStore
	{
		private int nextSender;
		private int nextTarget;
		private SortedDictionary<int, TBase> sent = new SortedDictionary<int, TBase>();

		public MemoryStore(int target, int sender)
		{
			nextTarget = target;
			nextSender = sender;
		}

		public int GetNextSenderMsgSeqNum() { lock (this) return nextSender; }
		public void IncrNextSenderMsgSeqNum() { lock (this) nextSender++; }
		public int GetNextTargetMsgSeqNum() { lock (this) return nextTarget; }
		public void IncrNextTargetMsgSeqNum() { lock (this) nextTarget++; }
		public void SetNextTargetMsgSeqNum(int seq) { lock (this) nextTarget = seq; }
		public void Set(int seq, TBase msg) { lock (this) sent[seq] = msg; }

		public void Get(int from, int to, List<TBase> messages)
		{
			lock (this)
			{
				foreach (KeyValuePair<int, TBase> entry in sent)
				{
					if (entry.Key >= from && entry.Key <= to) messages.Add(entry.Value);
				}
			}
		}

		public void Reset()
		{
			lock (this)
			{
				nextSender = 1;
				nextTarget = 1;
				sent.Clear();
			}
		}

		public void Reset(int target, int sender)
		{
			lock (this)
			{
				nextTarget = target;
				nextSender = sender;
			}
		}
	}
}
