/*
 * Runs the client side of a message session. It owns a SessionImpl built from the game message
 * factory. start opens an AsynTcpChannel, and the session reports its events back through the
 * MsgApplication methods below. Outgoing requests and infos go straight to the session; incoming
 * ones are routed by servlet type to registered IServlet handlers, with type 0 as the fallback. On
 * each connection it sends a transport LogonRequest wrapping the logon message given to start, and
 * a background thread reports a timeout if no logon response arrives. After a close it waits three
 * seconds, then reconnects or defers the reconnect while auto-connect is paused.
 */
using System;
using com.ft.application;
using com.ft.transport;
using com.ft.core;
using com.ft.protocol.transport;
using Thrift.Protocol;
using System.Collections.Generic;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.Jallabex.Protocol.Error;
using System.Threading;

namespace  MessageEngine.application {

	
		public class MessageClient :  MsgApplication, IClient {
			/// <summary>
			/// Read by onClosed to choose between reconnecting now and deferring through
			/// needConnect; pauseAutoConnect and resumeAutoConnect change it under lock(this).
			/// </summary>
			private volatile bool autoConnect = true;
			private  uint userID = (uint)(default(int));
			private  uint gameID = (uint)(default(int));
			/// <summary>
			/// Taken from the session once in the constructor and copied into the header of every
			/// logon request.
			/// </summary>
			private  long sessionID = default(long);
			/// <summary>
			/// Null until the first logon response; after that it is put into every later
			/// LogonRequest, so reconnects carry the token the server issued.
			/// </summary>
			private  string token = default(string);
			private SessionImpl session = null;
			public  Channel channel = default(Channel);
			private Action<object> connCallbk;
			private object connStatus;
			private  string host;
			private  int port;
			/// <summary>
			/// Keyed by servlet type; the entry under key 0, if present, handles every type that
			/// has no entry of its own.
			/// </summary>
			private Dictionary<uint, IServlet> servlets = new Dictionary<uint, IServlet>();
			private  IGameMessageFactory appMessageFactory;
			/// <summary>
			/// Application-level logon message passed to start; onConnected serializes it again on
			/// every connection, including reconnects.
			/// </summary>
			private  TBase logonRequest;
			/// <summary>
			/// Set by onClosed when a reconnect falls due while auto-connect is paused;
			/// resumeAutoConnect performs that one connect and clears it.
			/// </summary>
			private volatile bool needConnect = false;
			private onLogon onLogonCallback = null;
			private OnConnect onConnect = null;
			private onMesssageLost onMessageLost = null;
			private onDisconnect onDisconnect = null;
			private onLogout onLogoutCallback = null;
			private volatile bool isLogon = false;
			/// <summary>
			/// Makes start take effect only once; later calls change nothing.
			/// </summary>
			private bool bStart = false;
			
			public MessageClient(string host, int port, IGameMessageFactory appMsgFactory)
			{
				
				this.host = host;
				this.port = port;
				this.appMessageFactory = appMsgFactory;
				
				// The session's in-memory message store supplies the sequence numbers used as
				// request ids and in the logon header, and setApplication routes the session's
				// events to this object.
				session = new SessionImpl(appMessageFactory, new MemoryStoreFactory());
				sessionID = session.getSessionID();
				session.setApplication(this);
	
			}
			/// <summary>
			/// The game id also goes into each logon header built in onConnected.
			/// </summary>
			public void setGameID(uint gameID){
				
				this.gameID = gameID;
				session.setGameId(this.gameID);
			}
			
			/// <summary>
			/// Only records the callback and its status object; no connection is opened here.
			/// </summary>
			public void connect(Action<object> callback, object status)
			{
				connCallbk = callback;
				connStatus = status;
			}
			
			/// <summary>
			/// The new host and port take effect at the next channel.connect, made by start,
			/// onClosed or resumeAutoConnect.
			/// </summary>
			public void connect(string host, int port, Action<object> callback, object status)
			{
				connCallbk = callback;
				connStatus = status;
				this.port = port;
				this.host = host;
			}

			
			/// <summary>
			/// Auto-connect is paused before closing, so a close that leads to onClosed defers the
			/// reconnect into needConnect instead of reconnecting at once.
			/// </summary>
			public void disconnect()
			{
				LogUtils.getLogger().WriteInfoLog(this.GetType(), "disconnect()");
				pauseAutoConnect();
				session.close();
			}
			
			public void stop()
			{
				LogUtils.getLogger().WriteInfoLog(this.GetType(), "stop()");
				pauseAutoConnect();
				session.close();
			}
			
			/// <summary>
			/// Also pauses the session timer; both changes happen under the same lock that onClosed
			/// takes before deciding to reconnect.
			/// </summary>
			public void pauseAutoConnect()
			{
				LogUtils.getLogger().WriteInfoLog(this.GetType(), "pauseAutoConnect()");
				lock( this ){
					autoConnect = false;
					session.pauseTimer();
				}
			}
			
			/// <summary>
			/// The timer is resumed before the flag is set. A reconnect that onClosed deferred
			/// while paused is then carried out exactly once.
			/// </summary>
			public void resumeAutoConnect()
			{
				LogUtils.getLogger().WriteInfoLog(this.GetType(), "resumeAutoConnect()");
				lock( this ){
					session.resumeTimer();
					autoConnect = true;
					if( needConnect ){
						channel.connect( host, port );
						needConnect = false;
					}
				}
			}
			
			public void regOnLogon( onLogon callback)
			{
				lock( this ){
					onLogonCallback = callback;
				}
			}
			
			public void regConnect( OnConnect onConnectCallback)
			{
				lock( this ){
					onConnect = onConnectCallback;
				}
			}
			
			public void regOnMessageLost(onMesssageLost discCallback)
			{
				lock( this ){
					onMessageLost = discCallback;
				}
			}
			
			public void regDisconnect(onDisconnect discCallback)
			{
				lock( this ){
					onDisconnect = discCallback;
				}
			}
			
			public onDisconnect getDiscCallback()
			{
				lock( this ){
					return onDisconnect;
				}
			}
			
			/// <summary>
			/// Looks for an exact match first, then the servlet under 0, else returns null.
			/// Example: with servlets under 0 and 5, type 7 gets servlet 0; with only 5 registered,
			/// type 7 gets null.
			/// </summary>
			public IServlet getServlet(uint servletType)
			{
				IServlet servlet = null;
				lock( servlets ){
					if(servlets.ContainsKey(servletType)){
						servlet = servlets[servletType];
					}else if(servlets.ContainsKey( 0)){
						servlet = servlets[0];
					}	
				}
				return servlet;
			}
			
			/// <summary>
			/// A second registration for the same type replaces the first.
			/// </summary>
			public void regServlet(uint servletType, IServlet servlet)
			{
				lock( servlets ){
					servlets[servletType] = servlet;
				}
			}

			public void unRegServlet(uint servletType)
			{
				lock (servlets ){
					servlets.Remove( servletType);
				}
			}
			
			public void regOnLogout(onLogout callback)
			{
				lock( this ){
					onLogoutCallback = callback;
				}
			}
			
			public void sendLogon(uint servletType, TBase logonData, onMessage callback, object status )
			{
				LogUtils.getLogger().WriteErrorLog(this.GetType(), "Not supported yet!");
			}
			


			/// <summary>
			/// The returned id is the message store's next sender sequence number, read just before
			/// the request is handed to the session.
			/// </summary>
			public uint sendRequest(uint servletType, TBase request, onMessage callback, object status)
			{
				uint reqUuid = (uint)session.getMessageStore().GetNextSenderMsgSeqNum();
				session.sendRequest( servletType, request, callback, status);
				return reqUuid;
			}

			public uint sendRequest(uint servletType, TBase request, onMessage callback, object status, int timeoutSec)
			{
				LogUtils.getLogger().WriteErrorLog(this.GetType(), "Not supported yet!");
				return 0;
			}

			public void dropRequest(uint reqUUid)
			{
				LogUtils.getLogger().WriteErrorLog(this.GetType(), "Not supported yet!");
			}

			public void sendInfo(uint servletType, TBase info)
			{
				uint reqUuid = (uint)session.getMessageStore().GetNextSenderMsgSeqNum();
				session.sendInfo( servletType, info);
			}

			/// <summary>
			/// Same as the typed overload with servlet type 0, which getServlet treats as the
			/// fallback on the receiving side as well.
			/// </summary>
			public uint sendRequest(TBase request, onMessage callback, object status)
			{
				return sendRequest(0,request, callback, status);
			}

			public void sendInfo(TBase info)
			{
				uint reqUuid = (uint)session.getMessageStore().GetNextSenderMsgSeqNum();
				session.sendInfo(0, info);
			}
			
			/// <summary>
			/// uuid identifies the incoming request being answered; onRequest passes it through
			/// unchanged.
			/// </summary>
			public void sendResponse(uint servletType, TBase response, byte[] uuid ){
				
				session.sendResponse( servletType, response, uuid, null );
			}
			
			public bool hasConnected(){
				return session.isConnected();
			}
			
			public uint getGameID()
			{
				return 0;
			}
			public void setUserID(uint userID)
			{
				this.userID = userID;
			}
			public uint getUserID()
			{
				return 0;
			}

			public void setAutoConnectCallback(System.Action<object> callback, object status)
			{
			}

			public void regLogCallback(onLogger logcallback)
			{
			}

			/// <summary>
			/// User id and token are read from the session here; the fields that later logon
			/// requests reuse are only updated in onLogonResponse.
			/// </summary>
			public void onLogon(TBase logon, Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "logon:{0}", logon);

				uint userId = session.getUserId();
				string token = session.getToken();

				lock(this){
					if(onLogonCallback !=null){
						onLogonCallback(userId, token, logon);
					}
				}
			}

			public void onLogonResponse(TBase logonResponse, Session session)
			{
				// isLogon is volatile and is reset on each connect, so every logon attempt can
				// produce its own timeout report.
				isLogon = true;
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "onLogonResponse:{0}, class:{1}", logonResponse, logonResponse.GetType());
				// Kept in fields so that the LogonRequest built on the next connection carries
				// this token and user id.
				token = session.getToken();
				userID = session.getUserId();
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "token:{0} userid:{1}", token, userID);
				lock(this){
					if(onLogonCallback !=null){
					    onLogonCallback(userID, token, logonResponse);
					}
				}
				
			}

			public void onLogout(TBase logout, Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "onLogout:{0}", logout);
				lock(this){
					if(onLogoutCallback != null){
						onLogoutCallback(logout);
					}
				}
				
			}

			public void onLogoutResponse(TBase logoutResponse, Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "onLogoutResponse:{0}", logoutResponse);
			}

			/// <summary>
			/// If the servlet throws, the exception is logged and a response is still sent, with a
			/// null body. When no servlet matches, nothing is sent back.
			/// </summary>
			public void onRequest(uint servletType, byte[] uuid, TBase app, Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "onRequest:{0}, serviceID:{1}", app, servletType);
				IServlet servlet = getServlet(servletType);
				if(servlet != null){
					TBase appResp =null;
					try{
						appResp= servlet.onRequest( app );
					}catch(System.Exception e){
						LogUtils.getLogger().WriteErrorLog(this.GetType(), e);
					}
					sendResponse( servletType, appResp, uuid);
				}else{
					LogUtils.getLogger().WriteErrorLog(this.GetType(), "servlet not found for {0}", servletType);
				}
			}

			/// <summary>
			/// Infos expect no reply, so a servlet exception or a missing servlet is only logged.
			/// </summary>
			public void onInfo(uint servletType,TBase app, Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "onInfo:{0}, serviceID:{1}", app, servletType);

				IServlet servlet = getServlet( servletType );
				if(servlet != null){
					try{
						servlet.onInfo(app);
					}catch(System.Exception e){
						LogUtils.getLogger().WriteErrorLog(this.GetType(), e);
					}
				}else{
					LogUtils.getLogger().WriteErrorLog(this.GetType(), "servlet not found for {0}", servletType);
				}
			
			}
			
			/// <summary>
			/// On a live connection the connect callback runs first, then the logon is sent. The
			/// timeout thread starts before the send, so a logon that never gets an answer is still
			/// reported.
			/// </summary>
			public void onConnected(Session session)
			{
				if(session.isConnected()){
					LogUtils.getLogger().WriteDebugLog(this.GetType(), "onConnected: {0}", session.isConnected());
					
					lock(this){
						if(onConnect != null){
							onConnect();
						}
					}
					
					// This local transport message shadows the logonRequest field; the field is
					// only the application payload put into AppData.
					com.ft.protocol.transport.LogonRequest logonRequest = new com.ft.protocol.transport.LogonRequest();

					Header header = new Header();
					header.Sequence = session.getMessageStore().GetNextSenderMsgSeqNum();
					header.UserId = (int)userID;
					header.GameId = (int)gameID;
					header.SessionID = sessionID;
					header.ServiceID = 2;
					logonRequest.Header = header;

					if(token != null){
					    logonRequest.Token = token;
					}
					
					AppData appData = new AppData();
					appData.Data = appMessageFactory.serialize(this.logonRequest);
					appData.DataType = appMessageFactory.getIndex(this.logonRequest);
					
					// Cleared before the checker starts, so a response to an earlier attempt
					// cannot hide a timeout of this one.
					isLogon = false;
					Thread thread = new Thread(checkLogon);
					thread.IsBackground = true;
					thread.Start();

					logonRequest.Data = appData;
					session.sendRawTransport(logonRequest);
				}else{

					LogUtils.getLogger().WriteDebugLog(this.GetType(), "onConnected: {0}", session.isConnected());
					
				}
			}
			
			/// <summary>
			/// Sleeps MAX_WAIT_SECOND + 5 seconds; if MAX_WAIT_SECOND were 10, that would be 15000
			/// ms. If no logon response arrived by then, it passes user id 0, an empty token and an
			/// InternalError LogonResponse to the logon callback.
			/// </summary>
			public void checkLogon(){
				Thread.Sleep((CallbackTimer.MAX_WAIT_SECOND + 5) * 1000);
				if(!isLogon){
					LogUtils.getLogger().WriteInfoLog(this.GetType(),"Logon timeout, disconnect!");
					if(onLogonCallback != null){
						Lantevan.jallabex.protocol.Logon.LogonResponse resp = new Lantevan.jallabex.protocol.Logon.LogonResponse();
						resp.Uid = 0;
						resp.ErrMsg = "Server is maitaining now,would you wanna keep waiting for it?";
						resp.ErrCode = ErrorCodes.InternalError;
						LogUtils.getLogger().WriteErrorLog(this.GetType(), "==== logon timeout:{0}",resp);
						onLogonCallback(0, String.Empty, resp);
					}
				}
			}
			

			/// <summary>
			/// The disconnect callback runs under the lock, and its exceptions are only logged. The
			/// calling thread then sleeps 3 seconds before reconnecting or, while auto-connect is
			/// paused, setting needConnect.
			/// </summary>
			public void onClosed(Session session)
			{
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "application onClosed()");
				lock(this){
					if(onDisconnect != null){
						try{
							onDisconnect();
						}catch(System.Exception e){
							LogUtils.getLogger().WriteDebugLog(this.GetType(), "exception in onDisconnect callback:" , e);
						}
						
					}
				}
				
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "wait 3 seconds before reconnect");
				System.Threading.Thread.Sleep(3000);
				LogUtils.getLogger().WriteDebugLog(this.GetType(), "connect again.");
				lock(this){
					channel.connected = true;
					if( autoConnect)
						channel.connect(host, port);
					else
						needConnect =true;
				}
			}

			/// <summary>
			/// Forwards the session's lost-message event to the registered callback, if any.
			/// </summary>
			public void onLostMessage(Session session)
			{
				lock(this){
					if(onMessageLost != null){
						onMessageLost();
					}
				}
			}
		
			
			/// <summary>
			/// Stores the logon payload that onConnected will send and creates the channel. The
			/// channel is attached to the session before the session starts and before connecting,
			/// so the session has a channel when the connection opens.
			/// </summary>
			public void start(TBase logonRequest)
			{
				lock(this){
				    if(!bStart){
						this.logonRequest = logonRequest;
						channel = new AsynTcpChannel();
						session.setChannel(channel);
				     	session.start();
						channel.connect( host, port );
						bStart = true;
					}
				}
			}


	}
}
