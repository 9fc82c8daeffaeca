using System.Collections.Generic;
using System.Threading;

namespace com.ft.core
{
	/// <summary>
	/// A bounded first-in first-out queue shared by threads: Enqueue waits while the queue is
	/// full, Dequeue waits while it is empty.
	/// </summary>
	public class BlockingQueue<T>
	{
		private readonly Queue<T> queue = new Queue<T>();
		private readonly int maxSize;

		public BlockingQueue(int maxSize)
		{
			this.maxSize = maxSize;
		}

		public void Enqueue(T item)
		{
			lock (queue)
			{
				while (queue.Count >= maxSize) Monitor.Wait(queue);
				queue.Enqueue(item);
				Monitor.PulseAll(queue);
			}
		}

		public T Dequeue()
		{
			lock (queue)
			{
				while (queue.Count == 0) Monitor.Wait(queue);
				T item = queue.Dequeue();
				Monitor.PulseAll(queue);
				return item;
			}
		}

		public void clear()
		{
			lock (queue)
			{
				queue.Clear();
				Monitor.PulseAll(queue);
			}
		}
	}
}
