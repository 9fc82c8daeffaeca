/*
 * Tracks request ids that are waiting for replies and fires their callbacks when they time out. A
 * background thread ticks once a second and turns the current list of ids into a bucket at the end
 * of a queue. Once that queue holds more than MAX_WAIT_SECOND buckets, the oldest bucket goes to
 * handleTimeout. Ids with longer timeouts wait in pendingList until their PendingCallback reports
 * them ready. The callbacks dictionary also serves as the lock for all of this shared state, and
 * nothing times out until start has been called.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using com.ft.application;
using MessageEngine;

namespace com.ft.transport
{
	/// <summary>
	/// Callback timer.
	/// </summary>
	internal class CallbackTimer
	{
		//timeout : default 8
		public static int MAX_WAIT_SECOND = 8;
		
		private Thread worker;
		// All callback tasks.
		private Dictionary<int, onMessage> callbacks;
		// waiting list.
		private LinkedList<int> list = new LinkedList<int> ();
		// cache list.
		private LinkedList<LinkedList<int>> lists = new LinkedList<LinkedList<int>> ();
		// pending callbacks.
		private LinkedList<PendingCallback> pendingList = new LinkedList<PendingCallback> ();
		
		private volatile bool bStop;
		
		public volatile bool pause;

		public ManualResetEvent wakeUp = new ManualResetEvent (true);
		
		private SessionImpl sessionImpl;
		
		public CallbackTimer (Dictionary<int, onMessage> callbacks, SessionImpl sessionImpl)
		{
			this.callbacks = callbacks;
			this.sessionImpl = sessionImpl;
		}
		
		public CallbackTimer (Dictionary<int, onMessage> callbacks, int timeout, SessionImpl sessionImpl)
		{
			this.callbacks = callbacks;
			MAX_WAIT_SECOND = timeout;
			this.sessionImpl = sessionImpl;
		}
		
		public void pauseWorker ()
		{
			pause = true;
			wakeUp.Reset ();
		}
		
		public void resumeWorker ()
		{
			pause = false;
			wakeUp.Set ();
		}
		
		public void stop (){
			bStop = true;
		}
		
		private void processPending ()
		{
			int canLoad = 0;
			LinkedList<PendingCallback> tasks = new LinkedList<PendingCallback> ();
			// Polled once per tick: a nonzero canLoad result is queued as an id. Entries are
			// removed in a second pass because the list can't change inside foreach.
			foreach (PendingCallback pc in pendingList) {
				canLoad = pc.canLoad ();
				if (canLoad != 0) {
					list.AddLast (canLoad);
					tasks.AddLast (pc);
				}
			}
			foreach (PendingCallback pc in tasks) {
				pendingList.Remove (pc);
			}
		}
	
		public void clear ()
		{
			// Drops only the waiting ids and buckets; pendingList and the callbacks stay.
			lock (callbacks) {
				list.Clear ();
				lists.Clear ();
			}
		}
		
		private void run ()
		{
			while (!bStop) {
				Thread.Sleep (1000);
				
				if (bStop) {
					LogUtils.getLogger ().WriteInfoLog (this.GetType (), "stopped!");
					return;
				}
				lock (callbacks) {
					// Turns this second's ids into a bucket. With the default of 8, an id added
					// before a tick is handled when the ninth bucket arrives, about nine seconds
					// later.
					lists.AddLast (list);
					list = new LinkedList<int> ();
					while (lists.Count () > MAX_WAIT_SECOND) {
						handleTimeout (lists.First ());
						lists.RemoveFirst ();
						if (bStop) {
							LogUtils.getLogger ().WriteInfoLog (this.GetType (), "stopped!");
							return;
						}
					}
					if (pendingList.Count () != 0) {
						processPending ();
					}
				}
				
				// Pause is only honoured after a tick's work is done; the thread then blocks until
				// resumeWorker sets wakeUp.
				if (pause) {				
					LogUtils.getLogger ().WriteDebugLog (this.GetType (), "Need pause and waiting...");
					if (wakeUp.WaitOne ()) {
						LogUtils.getLogger ().WriteDebugLog (this.GetType (), "Get lock and continue to work.");
					}
				}
			}
		}
		
		private void handleTimeout (LinkedList<int> list)
		{
			if (list == null) {
				LogUtils.getLogger ().WriteDebugLog (this.GetType (), "null task list");
				return;
			} else if (list.Count == 0) {
				return;
			}
			if (callbacks == null) {
				LogUtils.getLogger ().WriteDebugLog (this.GetType (), "callback list is empty.");
				return;
			}
			while (list.Count > 0) {
				//uuid of command
				int uuid = list.First ();
				if (callbacks.ContainsKey (uuid)) {
					var onmessage = callbacks [uuid];
					if (onmessage != null) {
						//Handle the time event.
						int ret = onmessage (null, null);
						
						//0 : ignore timeout, remove uuid. otherwise : wait for result again.
						if (ret == 0) {
							LogUtils.getLogger ().WriteDebugLog (this.GetType (), "ignore timeout, do not wait : {0}", uuid);
							callbacks.Remove (uuid);
							list.RemoveFirst ();
							
						} else {
							LogUtils.getLogger ().WriteDebugLog (this.GetType (), " wait again: {0}", uuid);
							// The id goes into the fresh current bucket, so it gets another full
							// window. The add call locks callbacks again on the same thread, which
							// is allowed because Monitor locks are reentrant.
							add (uuid);
							list.RemoveFirst ();
						}
						// Try to reset the socket channel..
						if (sessionImpl.addErrorCnt ()) {
							// The error count rises once per timed-out callback. When addErrorCnt
							// returns true, the channel is disconnected and this worker ends.
							sessionImpl.getChannel ().disconnect ();
							stop ();
							LogUtils.getLogger ().WriteDebugLog (this.GetType (), "request timeout:{0}, reset channel", sessionImpl.getErrorCnt ());
						} else {
							LogUtils.getLogger ().WriteDebugLog (this.GetType (), "request timeout:{0}", sessionImpl.getErrorCnt ());
						}				
					}
				} else {
					list.RemoveFirst ();
				}
			}
			
		}

	
		public void start ()
		{
			lock (callbacks) {
				if (worker == null) {
					worker = new Thread (run);
					// Created only once; as a background thread it won't keep the process alive.
					worker.IsBackground = true;
					worker.Start ();
				}
			}
		}

		
		public void add (int uuid)
		{
			lock (callbacks) {
				// The id joins the bucket being filled for the current second.
				list.AddFirst (uuid);
			}
		}
		
		public void add (int uuid, int timeout)
		{
			lock (callbacks) {
				// For example, a timeout of 20 with the default 8 parks the id in pendingList with
				// 12. Timeouts of 8 or less go straight into the current bucket.
				if (timeout > MAX_WAIT_SECOND) {
					PendingCallback pendingCallback = 
							new PendingCallback (uuid, timeout - MAX_WAIT_SECOND);
					pendingList.AddLast (pendingCallback);
				} else if (timeout <= MAX_WAIT_SECOND) {
					list.AddFirst (uuid);
				}
			}
		}
	}
}
