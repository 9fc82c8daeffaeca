/*
 * Keeps a client session over an IResponsor transport: it sends logon, request and info messages
 * and turns the incoming byte stream into messages that it dispatches to callbacks and servlets.
 * Incoming bytes are appended to one shared buffer. Each complete length-prefixed packet is cut
 * off, decoded through the message factory and routed by message type. Request callbacks are
 * stored by uuid until their response arrives, and the same dictionary is shared with
 * CallbackTimer. onClose resets the buffer, the parse state and all pending callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using BrariRio.Message;
using BrariRio.Transport.TransportAPI;

namespace BrariRio
{
	public abstract class AbstractGameClient : IGameConnector
	{
		private ClientAPI.onDisconnect discCallback;
		private CallbackTimer callbackTimer;
		private onLogon logonCallback;
		private onLogout logoutCallback;
		protected IResponsor ioResponsor;
		private Dictionary<uint, IServlet> servlets = new Dictionary<uint, IServlet> ();
		private Dictionary<uint, onRequest> reqCallbacks = new Dictionary<uint, onRequest> ();

		/// <summary>
		/// Length of the packet being assembled, read from its 4-byte prefix. A value of 0 means
		/// the next prefix has not been parsed yet; it persists across processBuffer calls.
		/// </summary>
		int len;
		private int REQ_TIMEOUT = 8;
		/// <summary>
		/// Holds received bytes that have not yet formed a complete packet. loadMsg0 replaces it
		/// with a stream that holds only the leftover bytes.
		/// </summary>
		private MemoryStream ms = new MemoryStream (128 * 1024);
		private static readonly DateTime Jan1st1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private IMessageFactory msgFactory = new TMessageFactory();
		private string version = "0.0.1-20130606";

		public AbstractGameClient (IResponsor ioResponsor)
		{
			this.ioResponsor = ioResponsor;
			this.ioResponsor.bindRcvHandler (new processBuffer(this.processBuffer));
			this.ioResponsor.setMonitor (this);

			// The timer gets the same reqCallbacks dictionary, so it works on the callbacks that
			// sendRequest registers.
			this.callbackTimer = new CallbackTimer(this.reqCallbacks, this.REQ_TIMEOUT);
			this.callbackTimer.start ();
		}

		public AbstractGameClient (int reqtimeout , IResponsor ioResponsor)
		{
			this.ioResponsor = ioResponsor;
			this.ioResponsor.bindRcvHandler (new processBuffer(this.processBuffer));
			this.ioResponsor.setMonitor (this);
			this.REQ_TIMEOUT = reqtimeout;
			// A timeout of 0 disables the timer, and sendRequest then skips registering uuids with
			// it.
			if ( reqtimeout != 0)
			{
				this.callbackTimer = new CallbackTimer (this.reqCallbacks, this.REQ_TIMEOUT);
				this.callbackTimer.start ();
			}
			else
			{
				this.callbackTimer = null;
			}
		}

		public void regDisconnect ( ClientAPI.onDisconnect discCallback )
		{
			this.discCallback = discCallback;
			if (ioResponsor != null) {
				this.ioResponsor.regDisconnect (discCallback);
				ClientAPI.ConnectorLogger.log ("info", "discCallback has been registed to AbstractGameClient");
			}
		}

		public ClientAPI.onDisconnect getDiscCallback ()
		{
			return this.discCallback;
		}

		/// <summary>
		/// Milliseconds since the Unix epoch in UTC.
		/// </summary>
		public static long CurrentTimeMillis ()
		{
			return (long)(System.DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
		}

		#region connection handling
		public void connect (Action<object> conCallback, object param)
		{
			ioResponsor.connect (conCallback, param);
		}

		public void connect (string host, int port, Action<object> conCallback, object param)
		{
			ioResponsor.bindRcvHandler (new processBuffer(this.processBuffer));
			ioResponsor.connect (host, port, conCallback, param);
		}
		
		public uint userID {get; set;}
		public uint gameID {get; set;}	
		
		public void disconnect ()
		{
			ioResponsor.disconnect ();
		}
		#endregion

		#region servlet handling
		public IServlet getServlet(uint servletType)
		{
			// An exact servletType match wins; otherwise the servlet registered under key 0 acts
			// as the catch-all, and null means neither exists.
			lock ( servlets )
			{
				if (servlets.ContainsKey (servletType))
				{
					return servlets [servletType];
				}
				if (servlets.ContainsKey (0))
				{
					return servlets [0];
				}
				return null;
			}
		}

		public void regServlet(uint servletType, IServlet servlet)
		{
			lock ( servlets )
			{
				// Dictionary.Add throws if servletType is already registered, so call unRegServlet
				// first to replace a servlet.
				servlets.Add(servletType, servlet);
			}
		}

		public void unRegServlet(uint servletType)
		{
			lock ( servlets )
			{
				servlets.Remove( servletType );
			}
		}

		public void regOnLogout(onLogout callback)
		{
			logoutCallback = callback;
		}
		#endregion

		#region package sending
		public void sendLogon (uint servletType, ushort dataType, byte[] logonData, onLogon logonCallback)
		{
			Logon msg = new Logon (userID, gameID, servletType);
			msg.getHeader ().servletID = servletType;
			msg.VersionNo = System.Text.Encoding.ASCII.GetBytes (this.version);
			msg.logonInfo = logonData;
			msg.DataType = dataType;
			this.logonCallback = logonCallback;

			try {
				ioResponsor.send (msg.encode ());
			}
			catch (Exception e) {
				Debug.LogException (e);
			}
		}
		
		public void sendRequest (uint servletType, ushort dataType, byte[] requestData, onRequest callBack)
		{
			Request msg = new Request (userID, gameID, servletType);
			msg.Data = requestData;
			msg.uuid = Utils.getLongUUID ();
			msg.DataType = dataType;

			// The callback is stored before sending so that a reply arriving on another thread can
			// already find it. A duplicate uuid would make Add throw.
			lock ( reqCallbacks )
			{
				reqCallbacks.Add (msg.uuid, callBack);
				if ( callbackTimer != null)
				{
					callbackTimer.add (msg.uuid);
				}
			}

			// Send failures are only logged, so the callback stays registered.
			try {
				ioResponsor.send (msg.encode ());
			}
			catch (Exception e) {
				Debug.LogException (e);
			}
		}

		public void sendRequest (uint servletType, ushort dataType, byte[] requestData, onRequest callBack, int timeoutSec)
		{
			Request msg = new Request (userID, gameID, servletType);
			msg.Data = requestData;
			msg.uuid = Utils.getLongUUID ();
			msg.DataType = dataType;

			lock ( reqCallbacks )
			{
				reqCallbacks.Add (msg.uuid, callBack);
				if ( callbackTimer != null)
				{
					callbackTimer.add (msg.uuid);
				}
			}

			try {
				ioResponsor.send (msg.encode ());
			}
			catch (Exception e) {
				Debug.LogException (e);
			}
		}
		
		public void sendInfo (uint servletType, ushort dataType, byte[] infoData)
		{
			Info msg = new Info (userID, gameID, servletType);
			msg.Data = infoData;
			msg.DataType = dataType;
			
			// Unlike logon and request, send exceptions here propagate to the caller.
			ioResponsor.send (msg.encode ());
		}
		
		public onRequest getRequestCallback (uint uuid)
		{
			lock ( reqCallbacks )
			{
				// Returns the callback and removes it, so each response is delivered at most once;
				// an unknown uuid yields null.
				if (!reqCallbacks.ContainsKey (uuid))
				{
					return null;
				}
				onRequest callback = reqCallbacks [uuid];
				if ( callback != null )
				{
					reqCallbacks.Remove (uuid);
				}
				return callback;
			}
		}

		public bool hasConnected ()
		{
			return ioResponsor != null && ioResponsor.hasConnected ();
		}
		#endregion
		
		#region package handling
		private void handleMessage (IMessage message)
		{
			ClientAPI.ConnectorLogger.log ("handleMessage", "handleMessage: " + message.dump ());
			switch (message.getHeader ().msgType) {
			case 3: //logon reply from server
				LogonReply lrep = (LogonReply)message;
				if (logonCallback != null) {
					// The first nonzero userId the server reports is adopted while userID is still
					// 0; cases 7 and 8 do the same.
					if (userID == 0 && lrep.getHeader().userId != 0)
					{
						userID = lrep.getHeader().userId;
						ClientAPI.ConnectorLogger.log (this.GetType ().Name, "Set userID to :" + userID);
					}
					logonCallback (lrep.SessionStatus, lrep.DataType, lrep.LogonReplyData);
				}
				break;
				
			case 4: //logout from server
				if ( logoutCallback != null)
				{
					Logout lo = (Logout)message;
					logoutCallback(lo.SessionStatus, lo.ReturnCode);
				}
				break;

			case 5:
				if ( logoutCallback != null)
				{
					LogoutReply lrep1 = (LogoutReply)message;
					logoutCallback (lrep1.SessionStatus, lrep1.ReturnCode);
				}
				break;

			// A server-initiated request: the servlet fills a Response built from the request,
			// which is then encoded and sent back.
			case 6:
			{
				Request req = (Request)message;
				IServlet servlet = getServlet (req.getHeader().servletID);
				if (servlet != null)
				{
					Response resp = new Response(req);
					servlet.onRequest (req.DataType, req.Data, resp);
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "get response from client: " + resp.dump());
					ioResponsor.send (resp.encode ());
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "send response to server:: " + resp.dump());
				}
				else
				{
					ClientAPI.ConnectorLogger.log ("error", "unhandled Request for " + req.getHeader().servletID);
				}
			}
				break;
				
			case 7:
			{
				Response resp = (Response)message;
				// Matches the response to its sendRequest call by uuid.
				onRequest callback = getRequestCallback (resp.uuid);
				if (callback != null)
				{
					if (userID == 0 && resp.getHeader().userId != 0)
					{
						userID = resp.getHeader().userId;
						ClientAPI.ConnectorLogger.log (this.GetType ().Name, "Set userID to :" + userID);
					}
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "before response callback: " + resp.dump());
					callback (resp.DataType, resp.Data);
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "after response callback: " + resp.dump());
				}
				else
				{
					ClientAPI.ConnectorLogger.log ("error", "unhandled response servlet: " + resp.dump());
				}
			}
				break;
				
			case 8:
			{
				Info info = (Info)message;
				IServlet servlet = getServlet (info.getHeader().servletID);
				if (servlet != null)
				{
					if (userID == 0 && info.getHeader().userId != 0)
					{
						userID = info.getHeader().userId;
						ClientAPI.ConnectorLogger.log (this.GetType ().Name, "Set userID to :" + userID);
					}
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "before info callback: " + info.dump());
					servlet.onInfo (info.DataType, info.Data);
					ClientAPI.ConnectorLogger.log (this.GetType().Name, "before info callback: " + info.dump());
				}
				else
				{
					ClientAPI.ConnectorLogger.log ("error", "unhandled info servlet: " + info.dump());
				}
			}
				break;
			}
		}
		
		private void processBuffer (byte[] buffer, int offset, int count)
		{
			Console.WriteLine ("Get Message in raw:\n{0}", Utils.getHex (buffer, offset, count));
			try {
				// Appends the new bytes, then extracts packets until loadMsg returns null, so one
				// chunk may yield several messages or none.
				ms.Write (buffer, offset, count);
				byte[] packet = null;
				do {
					packet = loadMsg ();
					if (packet != null)
					{
						Console.WriteLine ("Get a Message package in raw:\n{0}", Utils.getHex (packet));
						// Bytes 4 and 5 follow the 4-byte length prefix; loadMsg rejects lengths
						// under 6, so both are always present.
						IMessage msg = msgFactory.createMessage ((int)packet [ 4 ], (int)packet [ 5 ]);
						msg.decode (packet, 0, packet.Length);
						Console.WriteLine ("get msg: {0}", msg.getHeader ().msgType);
						handleMessage (msg);
					} else {
						Console.WriteLine ("Fail to load message!");
					}
				} while (packet != null);
			} catch (Exception e) {
				ClientAPI.ConnectorLogger.log ("exception", string.Empty + e);
				Console.WriteLine ("Error while processBuffer: {0}", e);
			}
		}

		/// <summary>
		/// Takes the first length bytes as the packet and moves the remaining bytes into a fresh
		/// stream positioned at its end, so later writes append. Resetting len makes the next
		/// loadMsg read a new prefix.
		/// </summary>
		byte[] loadMsg0 (int length)
		{
			BinaryReader sr = new BinaryReader (ms);
			MemoryStream left = null;

			ms.Position = 0;
			byte[] packet = sr.ReadBytes (length);

			left = new MemoryStream ();
			if (ms.Length > length)
			{
				left.Write (ms.ToArray (), length, (int)(ms.Length - length));
			}

			ms = left;
			len = 0;
			return packet;
		}
		
		byte[] loadMsg ()
		{
			byte[] packet = null;
			BinaryReader sr = new BinaryReader (ms);
			
			// With fewer than 4 bytes buffered, not even the length prefix is available.
			if (ms.Length < 4 && len == 0)
			{
				Console.WriteLine ("ms.length:" + ms.Length + " len:" + len + ", return");
				packet = null;
			} else {
				if (len == 0)
				{
					// Position is saved and restored so that later ms.Write calls keep appending
					// at the end.
					long save = ms.Position;
					ms.Position = 0;
					sr = new BinaryReader (ms);
					// The prefix is big-endian and counts itself, so bytes 00 00 00 0A mean a
					// 10-byte packet made of the 4-byte prefix and 6 more bytes.
					len = IPAddress.NetworkToHostOrder ((int)sr.ReadUInt32 ());
					Console.WriteLine ("get msg length:" + len);
					// A length under 6 cannot hold the prefix plus bytes 4 and 5, so the buffer is
					// discarded and parsing restarts.
					if (len < 6)
					{
						int badLen = len;
						ms = new MemoryStream ();
						len = 0;
						throw new InvalidDataException ("invalid message length: " + badLen);
					}
					ms.Position = save;
				}
				// Example: with len 10 and 7 bytes buffered, null is returned and len is kept
				// until at least 3 more bytes arrive.
				if (ms.Length < len)
				{
					packet = null;
					Console.WriteLine ("ms.length:" + ms.Length + " len:" + len + " ms.Length < len");
				} else {
					packet = loadMsg0 (len);
					Console.WriteLine ("ms.length:" + ms.Length + " len:" + len + " msg has been loaded");
				}
			}
			return packet;
		}

		/// <summary>
		/// Drops partial packet data, the parsed length, timer entries and every pending request
		/// callback, so unanswered requests never get their callback.
		/// </summary>
		public void onClose ()
		{
			if (this.callbackTimer != null)
			{
				this.callbackTimer.clear ();
			}
			this.ms = new MemoryStream ();
			this.len = 0;
			this.reqCallbacks.Clear ();
		}
		#endregion
	}
}
