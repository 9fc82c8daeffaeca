/*
 * Adapts AsyncTcpClient to IResponsor. connect creates the client once and copies in the handler,
 * monitor and disconnect callback. It then starts an asynchronous DNS lookup, and the lookup's
 * callback connects. Before a client exists, send and disconnect do nothing and hasConnected
 * returns false.
 */
using System;

using UnityEngine;
using System.Net.Sockets;
using BrariRio.ClientAPI;


namespace BrariRio
{
	internal class TCPResponsor : IResponsor
	{
		private AsyncTcpClient tcp = null;
		private processBuffer handler;
		private IGameConnector gameConnector = null;

		private BrariRio.ClientAPI.onDisconnect discCallback=null;

		public TCPResponsor ()
		{
		}

		public void setMonitor(IGameConnector connector){
			this.gameConnector = connector;
		}
	
		public void bindRcvHandler (processBuffer handler)
		{
			this.handler = handler;
		}

		public void connect(System.Action<object> callback, object param)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void connect (string host, int port, System.Action<object> callback, object param)
		{
			// Later calls reuse the same client and only replace its callback and argument, so the
			// handler and monitor it keeps are those set before the first connect.
			lock (this) {
				if (tcp == null) {
					tcp = new AsyncTcpClient (host, port); 
					tcp.setDataHandle (handler);
					if (gameConnector != null) {
						tcp.setMonitor (this.gameConnector);
					}
				}
			
				tcp.callback = callback;
				tcp.parm = param;

				if(this.discCallback!=null){
					this.tcp.regDisconnect(this.discCallback);
				}else{
					ConnectorLogger.log("info", "Disccallback failed to regist into tcp.");
				}

				System.Net.Dns.BeginGetHostAddresses (host, new System.AsyncCallback(tcp.GetHostAddressesCallback), null);
			}
		}

		public void disconnect ()
		{
			if (tcp != null) {
				tcp.Disconnect ();
			}
		}

		public void send (byte[] data)
		{
			if (tcp != null) {
				tcp.Write(data);
			}
		}
	
		public bool hasConnected(){
			if (tcp == null) {
				return false;
			}
			return tcp.hasConnect (); 
		}

		/// <summary>
		/// Also stored here, so a callback registered before connect is passed to the client when
		/// it is created.
		/// </summary>
		public void regDisconnect(BrariRio.ClientAPI.onDisconnect discCallback){
			this.discCallback=discCallback;
			ConnectorLogger.log("info", "discCallback has been registed to TCPResponsor");
			if(this.tcp!=null){
				this.tcp.regDisconnect(discCallback);
			}else{
				ConnectorLogger.log("info", "tcp is not ready for TCPResponsor, failed to register disccallback!");
			}
		}

		public BrariRio.ClientAPI.onDisconnect getDiscCallback(){
			return this.discCallback;
		}
	}
}
