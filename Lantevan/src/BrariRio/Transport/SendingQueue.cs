/*
 * Sends byte arrays over a TcpClient in FIFO order on a foreground thread started in the
 * constructor. SendMessage enqueues under a lock and signals that thread. Dispose queues a null
 * stop marker and waits for the thread to end.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;

namespace BrariRio.Transport {
	/// <summary>
	/// Thread safe
	/// </summary>
	/// Write bytes to given tcp socket
	/// With a dedicated sender thread

	class SendingQueue : IDisposable
	{
		readonly object _locker = new object();
		Thread _senderThread;
		TcpClient _tcpClient;
		EventWaitHandle _trigger = new AutoResetEvent(false);
		Queue<byte[]> _queue = new Queue<byte[]>();
		
		public SendingQueue(TcpClient tcpClient)
		{
			_tcpClient = tcpClient;
			_senderThread = new Thread(SenderWorker);
			_senderThread.Start();
		}
		
		public void SendMessage(byte[] msg)
		{
			lock (_locker)
			{
				_queue.Enqueue(msg);
			}
			_trigger.Set();
		}
		
		public void Dispose()
		{
			SendMessage(null);
			_senderThread.Join();
			_trigger.Close();
		}

		private void SenderWorker()
		{
			while (true)
			{
				byte[] msg = null;
				bool wait = false;
				lock (_locker)
				{
					if (_queue.Count > 0)
					{
						msg = _queue.Dequeue();
						if (msg == null)
						{
							break;
						}
						// The write runs while the lock is held, so SendMessage blocks until it
						// finishes; messages are dropped while the socket is disconnected.
						if (_tcpClient.Connected){
							NetworkStream netStream = _tcpClient.GetStream();
							if (netStream.CanWrite){
								netStream.Write(msg, 0, msg.Length);
							}
						}
					}
					else wait = true;
				}
				if (wait)
				{
					// A signal set while the worker was busy stays set, so this returns at once.
					_trigger.WaitOne();
				}
			}
		}
	}
}
