using System;
using System.Threading;
using com.ft.core;

namespace com.ft.actor
{
	public interface IActor<T>
	{
		void tell(T msg, IActor<T> sender);
	}

	/// <summary>
	/// An actor with one mailbox and one thread: messages told from any thread are handled one at
	/// a time, in order, on the actor's thread. When handle fails, the failure is logged and the
	/// actor goes on with the next message.
	/// </summary>
	public abstract class Actor<T> : IActor<T>
	{
		private class Letter
		{
			public T msg;
			public IActor<T> sender;
		}

		private BlockingQueue<Letter> mailbox = new BlockingQueue<Letter>(int.MaxValue);

		private Thread worker;

		public void tell(T msg, IActor<T> sender)
		{
			mailbox.Enqueue(new Letter { msg = msg, sender = sender });
		}

		public void start()
		{
			lock (mailbox)
			{
				if (worker != null) return;
				worker = new Thread(run);
				worker.IsBackground = true;
				worker.Start();
			}
		}

		private void run()
		{
			while (true)
			{
				Letter letter = mailbox.Dequeue();
				try
				{
					handle(letter.msg, letter.sender);
				}
				catch (Exception e)
				{
					MessageEngine.LogUtils.getLogger().WriteErrorLog(this.GetType(), e);
				}
			}
		}

		public abstract void handle(T msg, IActor<T> sender);

		public abstract void reset(T msg, IActor<T> sender);
	}
}
