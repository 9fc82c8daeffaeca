/*
 * Wraps a TcpClient with asynchronous connect and read callbacks plus a dedicated sender thread
 * that drains a queue of outgoing byte arrays. A connection starts either through DNS resolution
 * in GetHostAddressesCallback or directly through Connect, which picks one address to try.
 * ConnectCallback then starts the sender thread and posts the first read. Each completed read
 * passes its bytes to the processBuffer handler and posts the next read on the same buffer. Any
 * failure goes to handleClose, which under a lock fires the disconnect callback and monitor once
 * and queues a null to stop the sender.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;

using System.Security.Cryptography.X509Certificates;
using BrariRio.ClientAPI;
using UnityEngine;

namespace BrariRio {
	internal class AsyncTcpClient{
		private IPAddress[] addresses;
		private int port;
		/// <summary>
		/// Created only by the hostname constructor, so it stays null for the address constructors;
		/// it is set after every read callback and after a failed connect.
		/// </summary>
		private WaitHandle ConnectionEvent;
		
		private TcpClient tcpClient;
		/// <summary>
		/// Counts failed connect attempts since the last Connect, compared against the number of
		/// addresses.
		/// </summary>
		private int failedConnectionCount;
		/// <summary>
		/// Set true once EndConnect succeeds and cleared only in handleClose, which checks it so
		/// close handling runs once per connection.
		/// </summary>
		private bool connected = false;

		private processBuffer handler = null;

		public class CP{
			public Action<object> callback;
			public object param;
			public CP(Action<object> callback, object param) {
				this.callback = callback;
				this.param = param;
			}
		}
		/// <summary>
		/// Callback and argument used by GetHostAddressesCallback; the owner sets them before DNS
		/// resolution starts.
		/// </summary>
		public Action<object> callback;
		public object parm;

		private IGameConnector gameConnector = null;
		private bool disconnectCallback = false;

		public AsyncTcpClient(IPAddress address, int port)
			: this(new[] { address }, port) {}

		public AsyncTcpClient(IPAddress[] addresses, int port)
			: this(port) {
			this.addresses = addresses;
		}
		
		/// <summary>
		/// Leaves addresses null; GetHostAddressesCallback fills them in, so it must run before
		/// Connect.
		/// </summary>
		public AsyncTcpClient(string hostNameOrAddress, int port)
			: this(port) {
			this.ConnectionEvent = new AutoResetEvent(false);
		}

		SizeQueue<byte[]> queue = new SizeQueue<byte[]>(100);

		private AsyncTcpClient(int port){
			if (port < 0) {
				throw new ArgumentException();
			}
			this.port = port;
			this.Encoding = System.Text.Encoding.Default;
		}

		public void setMonitor(IGameConnector connector){
			this.gameConnector = connector;
		}

		/// <summary>
		/// Runs on the sender thread; a null item is the stop signal queued by handleClose, so the
		/// loop ends after a disconnect.
		/// </summary>
		void SendWorker(){
			while(true){
				byte[] data = queue.Dequeue();
				if(data!=null){
					try
					{
						NetworkStream stream = tcpClient.GetStream();
						stream.BeginWrite(data, 0, data.Length, WriteCallback, null);
					}
					catch(Exception e)
					{
						UnityEngine.Debug.LogException(e);
						// Close handling notifies gameConnector and queues the null stop signal.
						handleClose(e);
					}
            }else{
					return;
				}
			}
		}

		public void setDataHandle(processBuffer handle){
			this.handler = handle;
		}

		public System.Text.Encoding Encoding { get; set; }

		/// <summary>
		/// Closes any previous client first. With several addresses only one is tried, chosen at
		/// random; for example, three addresses give index 0, 1 or 2.
		/// </summary>
		public void Connect(Action<object> callback, object param){
			if (tcpClient != null) {
				tcpClient.Close();
			}
			tcpClient = new TcpClient();
			Interlocked.Exchange(ref failedConnectionCount, 0);

			int addressCount = addresses.Length;
			if (addressCount == 1) {
				tcpClient.BeginConnect(addresses, port, ConnectCallback, new CP(callback,param));
			}else{
				var rnd = new System.Random();
				var address = addresses[rnd.Next(addressCount)];
				tcpClient.BeginConnect(address, port, ConnectCallback, new CP(callback,param));
			}
		}

		public void Disconnect () {
			tcpClient.Close();
		}
		
		public void Write (string data) {
			byte[] bytes = Encoding.GetBytes(data);
			Write(bytes);
		}

		public void Write (byte[] bytes) {
            //just put it in the queue, the thread will send it.
            queue.Enqueue(bytes);
		}

		/// <summary>
		/// Completions that arrive after the client is no longer connected are ignored; errors
		/// otherwise go to close handling.
		/// </summary>
		private void WriteCallback (IAsyncResult result) {
			if(!tcpClient.Connected)
			{
				return;
			}
			try
			{
				NetworkStream stream = tcpClient.GetStream();
				stream.EndWrite(result);	
			}
			catch(Exception e)
			{
				handleClose(e);
			}
		}
		private void ConnectCallback (IAsyncResult result) {
			try{
				ConnectorLogger.log (this.GetType ().Name, "In connect callback.");
                CP obj = (CP)result.AsyncState;
                // Drops anything queued from an earlier connection before the new sender thread
                // starts.
                queue.clear();

				tcpClient.EndConnect (result);
				connected = true;

				senderThread = new System.Threading.Thread(SendWorker);
				senderThread.IsBackground = true;
                senderThread.Start();
                
				// The same callback is called on success and on failure, so the caller tells them
				// apart with hasConnect(), which is already true here.
				obj.callback(obj.param);
                ConnectorLogger.log (this.GetType ().Name, "connect callback end!");

                NetworkStream stream = tcpClient.GetStream();
                // One buffer, sized to the socket receive buffer, is reused for every read, so the
                // handler must consume its bytes before it returns.
                var state = new byte[tcpClient.ReceiveBufferSize];

                stream.BeginRead(state, 0, state.Length, ReadCallback, state);
            }
			catch(Exception e)
			{
				ConnectorLogger.log (this.GetType ().Name, "connected callback exception:" + e);
				if(ConnectionEvent!=null){ ConnectionEvent.Set(); }
				
                CP obj = (CP)result.AsyncState;
                obj.callback(obj.param);
				if (Interlocked.Increment(ref failedConnectionCount) >= addresses.Length) {
					return;
				}
			}
		}
		
		private void ReadCallback (IAsyncResult result) {
			try{
				Console.WriteLine("in ReadCallback");
				try{
					
				NetworkStream stream = tcpClient.GetStream();
				int count = stream.EndRead(result);
					
				Console.WriteLine("ReadCallback read:"+count);
				// Zero bytes means the peer closed the stream; this is handled like an error.
				if (count == 0) {
					handleClose(new IOException("EOF"));
					return;
				}
				
				var data = result.AsyncState as byte[];
				handler(data,0,count);

				stream.BeginRead(data, 0, data.Length, ReadCallback, data);
					
				}catch(Exception e){
					handleClose(e);
					return;
				}
			}finally{
				if(ConnectionEvent!=null){ ConnectionEvent.Set(); }
			}
		}
		
		/// <summary>
		/// Runs when DNS resolution completes; a lookup or connect failure still invokes the stored
		/// callback, with connected left false.
		/// </summary>
		public void GetHostAddressesCallback (IAsyncResult result) {
			try {
				addresses = System.Net.Dns.EndGetHostAddresses(result);
			}
			catch (Exception) {
				callback(parm);
				return;
			}
			
			try {
				Connect(callback, parm);
			}
			catch (Exception) {
				callback(parm);
				return;
			}
		}

		
		public bool hasConnect(){
			return connected;
		}

		System.Threading.Thread senderThread;
		BrariRio.ClientAPI.onDisconnect discCallback;

		public void regDisconnect(BrariRio.ClientAPI.onDisconnect discCallback){
			this.discCallback=discCallback;
			Console.WriteLine("discCallback has been registed to AsyncTcpClient");
		}

		public BrariRio.ClientAPI.onDisconnect getDiscCallback(){
			return this.discCallback;
		}

		private void handleClose(Exception e){
            // The lock and the connected check make concurrent failures from the reader, writer
            // and sender report the disconnect only once.
            lock (this) {
                Console.WriteLine ("exception:" + e);
                if (this.connected) {
                    Console.WriteLine ("call callback");
                    this.connected = false;
                    if (this.discCallback != null) {
                        this.discCallback ();
                    }

                    // Clearing first keeps the null stop marker from being queued behind unsent
                    // data.
                    this.queue.clear();
                    this.queue.Enqueue(null);

                    if (this.gameConnector != null) {
                        this.gameConnector.onClose();
                    }
                }
			}
		}
	}
}
