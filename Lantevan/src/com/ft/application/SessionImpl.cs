/*
 * Runs one network session as an actor that sits between a transport Channel and a MsgApplication.
 * Channel callbacks become upstream NetEvents that the session tells itself. handle then decodes
 * raw bytes through the codec chain and passes each decoded AppMsg to SessionMessageHandler, which
 * checks sequence numbers and routes Info, Request and Response payloads to the application.
 * Outgoing sends build an AppMsg whose sequence comes from the MessageStore, register any callback
 * under that sequence, keep the message for later resends and tell a downstream event that handle
 * encodes onto the channel. Callbacks and statuses are guarded by lock(this), the error counter by
 * errCntLock, and the reorder buffer by locking itself.
 */
using System;
using System.Collections.Generic;
using com.ft.actor;
using com.ft.application;
using com.ft.core;
using com.ft.protocol.transport;
using com.ft.transport;
using Thrift.Protocol;

namespace com.ft.application
{
	class SessionImpl : Actor<NetEvent>, Session
	{
		/// <summary>
		/// Guards both MAX_ERROR_CNT and errorCnt, so setMaxErrorCnt and addErrorCnt never see a
		/// half-updated pair.
		/// </summary>
		private Object errCntLock = new Object();

		private Channel channel;

		/// <summary>
		/// Serializes and indexes transport-level messages such as ResendRequest and SequenceReset.
		/// The cracker is built on it, while appMsgFactory handles application payloads.
		/// </summary>
		private IGameMessageFactory msgFactory;

		/// <summary>
		/// Threshold for addErrorCnt; with the default of 2 the second consecutive error reports
		/// true.
		/// </summary>
		private int MAX_ERROR_CNT = 2;

		private CodecManager codecs = new CodecManager();

		/// <summary>
		/// Supplies the next sender and target sequence numbers and keeps sent AppMsgs by sequence
		/// so a ResendRequest can replay them.
		/// </summary>
		private MessageStore messageStore;

		private long sessionID;

		private uint userID;

		private uint gameID;

		private int errorCnt;

		private string token;


		private MsgApplication application;

		private IGameMessageFactory appMsgFactory;

		/**
		 * callback for specified sent request.
		 */
		private Dictionary<int, onMessage> callbacks = new Dictionary<int, onMessage>();

		/// <summary>
		/// Holds the caller's status object under the same sequence key as its callback, so it can
		/// be passed back along with the response.
		/// </summary>
		private Dictionary<int, Object> callbackStatuss = new Dictionary<int, Object>();

		private MessageCracker msgCracker;

		private CallbackTimer callbackTimer;

		/// <summary>
		/// Holds messages that arrived ahead of the expected sequence, keyed by sequence, and is
		/// guarded by locking the dictionary itself.
		/// </summary>
		private Dictionary<int, TBase> messageQueue = new Dictionary<int, TBase>();

		public SessionImpl(IGameMessageFactory appMsgFactory, MessageStoreFactory msgStoreFactory)
		{
			this.appMsgFactory = appMsgFactory;
			// Transport messages get their own MessageFactory here, separate from the application
			// factory passed in.
			this.msgFactory = new MessageFactory();		
			this.messageStore = msgStoreFactory.Create(0, 0);
			// The session id is the construction time in Unix milliseconds, so two sessions built
			// in the same millisecond share an id.
			this.sessionID = CurrentTimeMillis();
			
			LengthFrameCodec lengthFrameCodec = new LengthFrameCodec();
			ThriftCodec thriftCodec = new ThriftCodec(new MessageFactory());


			msgCracker = new SessionMessageHandler(this);
			// Codecs are appended in this order, so the length-frame codec comes ahead of the
			// Thrift codec in the chain.
			codecs.appendCodec(lengthFrameCodec);
			codecs.appendCodec(thriftCodec);

			// The timer receives the live callbacks dictionary, so entries it works on are the
			// same ones send0 registers.
			this.callbackTimer = new CallbackTimer(callbacks, 8, this);

			this.callbackTimer.start();
		}
		
		private static readonly DateTime Jan1st1970 = new DateTime
			(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		public static long CurrentTimeMillis()
		{
			// Example: a UtcNow 1.5 seconds after the epoch gives 1500; the fractional part of
			// TotalMilliseconds is truncated by the cast.
			return (long) (DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
		}

		public void pauseTimer()
		{
			callbackTimer.pauseWorker();
		}

		public void resumeTimer()
		{
			callbackTimer.resumeWorker();
		}

		public long getSessionID()
		{
			return this.sessionID;
		}

		public void setMaxErrorCnt(int maxErrorCnt)
		{
			lock (this.errCntLock)
			{
				this.MAX_ERROR_CNT = maxErrorCnt;
			}
		}

		public void resetErrorCnt(int newCnt)
		{
			lock (this.errCntLock)
			{
				this.errorCnt = newCnt;
			}
		}

		public int getErrorCnt()
		{
			int cnt;
			lock (this.errCntLock)
			{
				cnt = this.errorCnt;
			}
			return cnt;
		}

		public bool addErrorCnt()
		{
			lock (this.errCntLock)
			{
				// Example with MAX_ERROR_CNT 2: the first call leaves the count at 1 and returns
				// false, and the second reaches 2, resets it to 0 and returns true.
				this.errorCnt++;
				if (this.errorCnt >= MAX_ERROR_CNT)
				{
					this.errorCnt = 0;
					return true;
				}
				return false;
			}
		}

		public void resetMsgQueue()
		{
			lock(this.messageQueue)
			{
				this.messageQueue.Clear();
			}
		}

		public void storeMsg(int seq, TBase msg)
		{
			lock(this.messageQueue)
			{	
				this.messageQueue[seq] = msg;
			}
		}

		public TBase loadMsg(int seq)
		{
			lock(this.messageQueue)
			{	
				// Lookup does not remove the entry; the buffer is emptied only through
				// resetMsgQueue.
				if (this.messageQueue.ContainsKey(seq))
				{
					TBase msg = this.messageQueue[seq];
					return msg;
				}
				return null;
			}
		}

		public void setGameId(uint gameID) 
		{
			this.gameID = gameID;
		}
  		
		public uint getGameId()
		{
			return this.gameID;
		}

		public uint getUserId()
		{
			return userID;
		}

		public void setUserId(uint uid)
		{
			userID = uid;
		}

		public void setToken(string token)
		{
			this.token = token;
		}

		public string getToken()
		{
			return this.token;
		}

		public IGameMessageFactory getMessageFactory()
		{
			return this.msgFactory;
		}

		public IGameMessageFactory getAppMessageFactory()
		{
			return this.appMsgFactory;
		}

		public MessageStore getMessageStore()
		{
			return this.messageStore;
		}

		public MsgApplication getApplication()
		{
			return this.application;
		}

		public bool isConnected()
		{
			return channel != null && channel.isConnect();
		}

		public onMessage getAndRemoveCallback(int sendSeq)
		{
			onMessage cb = null;
			lock(this)
			{
				MessageEngine.LogUtils.getLogger().
				WriteDebugLog(this.GetType(), "callback seq: {0}", sendSeq);

				// A key whose stored value is null is returned as null and stays in the
				// dictionary. send0 only registers non-null callbacks.
				if (this.callbacks.ContainsKey(sendSeq))
				{
					cb = this.callbacks[sendSeq];
					if (cb != null)
						this.callbacks.Remove(sendSeq);
				}
				return cb;
			}
		}

		public Object getAndRemoveStatus(int sendSeq)
		{
			lock(this)
			{
				Object status = null;
				// As with callbacks, an entry is removed only when its value is non-null, so a
				// null status passed to send0 stays under its sequence until the next reset or
				// reuse of that key.
				if (this.callbackStatuss.ContainsKey(sendSeq))
				{
					status = this.callbackStatuss[sendSeq];
					if (status != null)
						this.callbackStatuss.Remove(sendSeq);
				}
				return status;
			}
		}

		public void setChannel(Channel channel)
		{
			lock(this)
			{
				// A null argument leaves the current channel in place and only writes a log line.
				if (channel != null)
				{
					this.channel = channel;

					//Listen Channel Event With Raising Up
					channel.OnConnect = delegate(Object sender, EventConnect e)
					{
						MessageEngine.LogUtils.getLogger().
						WriteDebugLog(this.GetType(), "OnConnect --> {0}", sender);

						EventConnect msg = new EventConnect(true, channel);

						msg.upStreamEvent = true; //REMAP upStreamEvent with true 

						this.tell(msg, null);
					};
					channel.OnException = delegate(Object sender, EventException e)
					{
						MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl),
						                                               "OnException --> {0}", sender);

						MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl),
						                                               "exception: {0}", e.getCause());


						EventException msg = new EventException(e.getCause(), channel);
						
						msg.upStreamEvent = true; //REMAP upStreamEvent with true 

						this.tell(msg, null);
					};
					// The payload is logged as ASCII text, so non-ASCII bytes appear as
					// substitutes in the log only; the event itself carries the original bytes.
					channel.OnReceive = delegate(Object sender, EventRawData e)
					{
						MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl),
						                                               "OnReceive --> {0}", sender);

                        MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl),
                                                                        "data size:{0}, content:{1}", 
                                                                        e.getData().Length, System.Text.Encoding.ASCII.GetString(e.getData()));

						EventRawData msg = new EventRawData(e.getData(), channel);
						
						msg.upStreamEvent = true; //REMAP upStreamEvent with true 

						this.tell(msg, null);
					};
					channel.OnClosed = delegate(Object sender, EventClosed e)
					{
						MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl),
						                                               "OnClosed --> {0}", sender);
						
						EventClosed msg = new EventClosed(channel);
						
						msg.upStreamEvent = true; //REMAP upStreamEvent with true 

						this.tell(msg, null);
					};
				}
				else
				{
					MessageEngine.LogUtils.getLogger().WriteInfoLog(typeof(SessionImpl), 
					                                               "Channel has already been set!");
				}
			}
		}
		
		public void setApplication(MsgApplication application)
		{
			this.application = application;
		}

		
		public Channel getChannel()
		{
			return channel;
		}
		
		public void sendRawTransport(TBase tranportMsg)
		{
			lock(this)
			{
				//pack bytes to raw data
				ByteBuffer buffer = new ByteBuffer();

				// Frames the message without the codec chain: a 4-byte length, a 2-byte message
				// index, then the body. The length counts the index plus the body but not itself.
				byte[] rawData = msgFactory.serialize(tranportMsg);
				short msgIndex = msgFactory.getIndex(tranportMsg);

				int rawDataLen = rawData.Length + 2; //real index length

				buffer.writeInt(rawDataLen);
				buffer.writeShort(msgIndex);
				buffer.writeBytes(rawData);
				buffer.flip();			

				// Example: a 10-byte body gives rawDataLen 12, so 4 + 2 + 10 = 16 bytes are read
				// back after flip and sent.
				rawData = buffer.readBytes(rawDataLen + 4);

				MessageEngine.LogUtils.getLogger().WriteInfoLog(this.GetType().GetType(),
				                                                "send raw:{0}",
				                                                Utils.getHex(rawData));
			
				// Goes straight to the channel rather than through tell, so these transport frames
				// are neither stored nor assigned a sender sequence.
				channel.send(rawData);
			}
		}

		private int send0(TBase msg, AppType appType, onMessage callback, Object status)
		{
			return send0(0, msg, appType, callback, null, status);
		}

		private int send0(uint serviceID, TBase msg, AppType appType, onMessage callback, byte[] uuidRaw, Object status)
		{
			lock(this)
			{
				int seqInUsed = 0;
				Header header = new Header();
				AppData appData = new AppData();
				AppMsg appMsg = new AppMsg();
				appMsg.AppType = appType;

				byte[] binMsg = this.appMsgFactory.serialize(msg);
				appData.Data = binMsg;
				appData.DataType = appMsgFactory.getIndex(msg);

				// The sequence is read here but only advanced after registration, so the callback
				// key, the uuid and the stored copy all use the same number.
				header.Sequence = messageStore.GetNextSenderMsgSeqNum();
				header.SessionID = sessionID;
				header.UserId = (int)userID;
				header.GameId = (int)this.gameID;
				header.ServiceID = (Int16)serviceID;

				// A caller-supplied uuid is kept only when there is no callback; a callback
				// overwrites it with the sequence bytes further down.
				if (uuidRaw != null)
				{
					appMsg.Uuid = uuidRaw;
				}

				seqInUsed = header.Sequence;
				if(callback != null)
				{
					//register into callback mapping
					this.callbacks.Remove(seqInUsed);
					this.callbacks.Add(seqInUsed, callback);

					this.callbackStatuss.Remove(seqInUsed);
					this.callbackStatuss.Add(seqInUsed, status);

					//enable callback timer
					appMsg.Uuid = Utils.toByteArray(seqInUsed);
					this.callbackTimer.add(seqInUsed);
				}

				messageStore.IncrNextSenderMsgSeqNum();
				appMsg.Header = header;
				appMsg.Data = appData;

				EventAppMsg sendMsg = new EventAppMsg(appMsg, this.getChannel());
                //remap the event upStreamEvent
				sendMsg.upStreamEvent = false; 
				
				this.tell(sendMsg, null);

				//save msg as byte[] in store
				messageStore.Set(header.Sequence, appMsg);

				return seqInUsed;
			}
		}

		public void sendInfo(TBase msg)
		{		
			send0(msg, AppType.Info, null, null);
		}

		public void sendInfo(uint serviceID, TBase msg)
		{		
			send0(serviceID, msg, AppType.Info, null, null, null);
		}

		public void sendResponse(uint serviceID, TBase response, byte[] uuidRaw, Object status)
		{	
			send0(serviceID, response, AppType.Response, null, uuidRaw, status);
		}

		public void sendRequest(uint serviceID, TBase request, onMessage callback, Object status)
		{
			// The sequence returned by send0 is not passed back to the caller; the callback is
			// found later through the echoed uuid.
			int id = send0(serviceID, request, AppType.Request, callback, null, status);
		}

		public void sendRequest(TBase msg, onMessage callback, Object status)
		{
			int id = send0(msg, AppType.Request, callback, status);
		}

		/// <summary>
		/// Resend requests go out as raw transport frames, so they use no application sequence and
		/// are not kept in the store.
		/// </summary>
		public void generateResendRequest(int from, int to)
		{
			ResendRequest resendReqMsg = new ResendRequest();
			Header header = new Header();
			header.SessionID = this.sessionID;
			resendReqMsg.Header = header;
			resendReqMsg.From = from;
			resendReqMsg.To = to;
			header.UserId = (int)userID;

			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "send msg: {0}",	resendReqMsg);

			sendRawTransport(resendReqMsg);
		}

		public void generateSequenceReset(int resetTo)
		{
			SequenceReset sequenceReset = new SequenceReset();
			sequenceReset.ResetTo = resetTo;
			Header header = new Header();
			header.SessionID = this.sessionID;
			header.UserId = (int)userID;

			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "send msg: {0}", sequenceReset);

			sendRawTransport(sequenceReset);
		}

		public override void reset(NetEvent msg, IActor<NetEvent> sender)
		{
			lock(this)
			{
				// Clears the stored sequence state together with every pending callback and
				// status, so responses to earlier requests no longer find a handler.
				this.messageStore.Reset();
				this.callbacks.Clear();
				this.callbackStatuss.Clear();
			}
		}

		public void reset(int target, int sender)
		{
			lock(this)
			{
				// Same as the actor reset, except the store is set to the given target and sender
				// sequences instead of its defaults.
				this.messageStore.Reset(target, sender);
				this.callbacks.Clear();
				this.callbackStatuss.Clear();
			}
		}

		public override void handle(NetEvent msg, IActor<NetEvent> sender)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "get {0} from {1}", msg, sender);

			// Upstream events come from the channel handlers in setChannel; downstream ones come
			// from send0.
			if (msg.upStreamEvent)
			{
				if (msg is EventRawData)
				{
					// decode Raw data and dispatch to handle
					EventRawData rawData = (EventRawData)msg;

					List<NetEvent> rawIn = new List<NetEvent>();
					List<NetEvent> msgOut = new List<NetEvent>();

					rawIn.Add(rawData);
					// A single raw chunk may decode into zero or more events, and only the
					// EventAppMsg results are passed to the cracker.
					codecs.decode(rawIn, msgOut);

				
					foreach(NetEvent outMsg in msgOut)
					{
						if (outMsg is EventAppMsg)
						{

							EventAppMsg recvAppMsg = (EventAppMsg)outMsg;

							msgCracker.dispatch(recvAppMsg.getMessage(), this);
						}
					}
				}
				else if (msg is EventConnect)
				{
					// A new connection or a close clears the error count before the application is
					// notified.
					resetErrorCnt(0);

					EventConnect inMsg = (EventConnect)msg;
					if (application != null) 
						application.onConnected(this);
				}
				else if (msg is EventClosed)
				{
					resetErrorCnt(0);

					EventClosed inMsg = (EventClosed)msg;
					if (application != null) 
						application.onClosed(this);
				}
				else 
				{
					MessageEngine.LogUtils.getLogger().
					WriteInfoLog(this.GetType(), "unhandled event: {0}", msg);
				}
			}
			else
			{
				if (msg is EventAppMsg)
				{
					MessageEngine.LogUtils.getLogger().
					WriteInfoLog(this.GetType(), "before encode msg: {0}", msg);

					EventAppMsg sendMsg = (EventAppMsg)msg;
					// The codec chain is expected to return an EventRawData here; the cast throws
					// if it returns any other type.
					EventRawData msgOut =  (EventRawData)codecs.encode(sendMsg);

					MessageEngine.LogUtils.getLogger().
					WriteInfoLog(this.GetType(), "after encode: {0}", Utils.getHex(msgOut.getData()));

					channel.send(msgOut.getData());
				}
			}

		}

		public void close()
		{
			// Only the channel and the timer are stopped; callbacks, statuses and the message
			// store keep their contents.
			if (channel != null)
			{
				channel.disconnect();
			}
			
			if (this.callbackTimer != null)
			{
				callbackTimer.stop();
				callbackTimer.clear();	
			}
		}

		public void onLostMessage()
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "some messages lost!");

			if (application != null) 
				application.onLostMessage(this);
		}
	}

	/// <summary>
	/// Receives transport messages decoded by the session and keeps the session's sequence state in
	/// step with the peer, then forwards payloads to the application. It also records the user id
	/// and token from a logon response.
	/// </summary>
	class SessionMessageHandler : MessageCracker{
		private SessionImpl session;
		private string token;
		private uint uid;

		//Handle Protocol Msg Event

		public SessionMessageHandler(SessionImpl session) : base(session.getMessageFactory()){
			this.session = session;
		}

		/// <summary>
		/// A gap buffers the message, asks for a resend and returns false; a lower sequence rewinds
		/// the target sequence, clears the buffer and returns true; a match returns true.
		/// </summary>
		private bool checkSequence(AppMsg msg)
		{
			AppMsg appMsg = msg;
			Header header = appMsg.Header;
			AppData appData = appMsg.Data;
			uint serviceID = (uint)header.ServiceID;

			//check if lost sequence

			if (header.Sequence > session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				session.generateResendRequest(session.getMessageStore().GetNextTargetMsgSeqNum(), header.Sequence);

				//buffer re-ordered message.
				session.storeMsg(header.Sequence, msg);

				MessageEngine.LogUtils.getLogger().
				WriteDebugLog(this.GetType(), "store No.{0} msg: {1} ", header.Sequence, msg);

				return false;
			}
			else if (header.Sequence < session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				//this will happen if localside has logon before server
				//reset localside's message sequence to increase syncronize
				//with serverside

				int nextSenderSeqNum = session.getMessageStore().GetNextSenderMsgSeqNum();
				// The expected target sequence is rewound to the incoming one while the sender
				// sequence is kept as it is.
				session.getMessageStore().Reset(header.Sequence, nextSenderSeqNum);

		
				MessageEngine.LogUtils.getLogger().
				WriteDebugLog(this.GetType(), "too low reset to {0}:{1}", header.Sequence, nextSenderSeqNum);
				
				//by the way reset buffered
				session.resetMsgQueue();

				return true;
			}

			return true;
		}

		public override void onMessage(AppMsg msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "Rcv AppMsg, seq:{0} {1}", msg.Header.Sequence, msg);
			
			AppMsg appMsg = msg;
			Header header = appMsg.Header;
			AppData appData = appMsg.Data;
			uint serviceID = (uint)header.ServiceID;

			//check if lost sequence

			if (header.Sequence > session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				session.generateResendRequest(session.getMessageStore().GetNextTargetMsgSeqNum(), header.Sequence);

				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "request resend from {0} to {1}", 
				             session.getMessageStore().GetNextTargetMsgSeqNum(),
				             header.Sequence);

				return;
			}
			else if (header.Sequence < session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				//this will happen if localside has logon before server
				//reset localside's message sequence to increase syncronize
				//with serverside

				int nextSenderSeqNum = session.getMessageStore().GetNextSenderMsgSeqNum();
				// After this rewind the message is processed normally, and the increment below
				// moves the target one past it.
				session.getMessageStore().Reset(header.Sequence, nextSenderSeqNum);

				MessageEngine.LogUtils.getLogger().
				WriteDebugLog(this.GetType(), "too low reset to {0}:{1}", header.Sequence, nextSenderSeqNum);

				//by the way reset buffered
				session.resetMsgQueue();
			}


			//if normal sequence

			if (session.getApplication() != null)
			{
				TBase abstractMsg = session.getAppMessageFactory().create(appData.DataType, appData.Data);
				
				byte[] uidRaw = appMsg.Uuid;

				// Info and Request go straight to the application, with the request's uuid passed
				// on so a response can echo it; a Response is matched to its pending callback by
				// uuid.
				switch (appMsg.AppType)
				{
					case AppType.Info:	

						session.getApplication().onInfo(serviceID, abstractMsg, session);
						break;
						
					case AppType.Request:

						session.getApplication().onRequest(serviceID, uidRaw, abstractMsg, session);
						break;
						
					case AppType.Response:	
						if (uidRaw == null)
						{
							//invalid message;
							MessageEngine.LogUtils.getLogger().
							WriteInfoLog(this.GetType(), "ERROR: uuid not found!");
						}
						else
						{
							// The uuid decodes back to the sequence that send0 used as the
							// callback key.
							int uuid = Utils.toIntValue(uidRaw);

							onMessage cb = session.getAndRemoveCallback(uuid);
							// The status is fetched separately and may be null, which is passed to
							// the callback as is.
							Object status = session.getAndRemoveStatus(uuid);

							if (cb != null) {
								cb(abstractMsg, status);
								
								MessageEngine.LogUtils.getLogger().
								WriteInfoLog(this.GetType(), "Response callback end.");
							} else {
								MessageEngine.LogUtils.getLogger().
								WriteInfoLog(this.GetType(), "ERROR: failed to find request callback.");
							}
						}
						break;
					default:
						
						break;
				}
	
				// The target sequence advances only when an application is attached, so with none
				// set the same sequence stays expected.
				session.getMessageStore().IncrNextTargetMsgSeqNum();
			} 
			else 
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "applicaiton not found, ignore msg:{0}", msg);
			}



		}

		public override void onMessage(Heartbeat msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "ignore {0}", msg);

		}

		public override void onMessage(LogonRequest msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "onMessage {0}", msg);

			LogonRequest logonMsg = msg;
			Header header = logonMsg.Header;
			AppData appData = logonMsg.Data;

			if (session.getApplication() != null)
			{
				TBase abstractMsg = session.getAppMessageFactory().create(appData.DataType, appData.Data);
				session.getApplication().onLogon(abstractMsg, session);
			}
			else 
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "applicaiton not found, ignore msg:{0}", msg);
			}
		}

		public override void onMessage(LogonResponse msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "onMessage {0}", msg);


			LogonResponse logonMsg = msg;
			Header header = logonMsg.Header;
			AppData appData = logonMsg.Data;
			this.uid = (uint)logonMsg.Header.UserId;

			int incomingSeq = header.Sequence;
			// A sequence of 0 or 1 from the peer is treated as a fresh start and resets the whole
			// message store.
			if (incomingSeq == 0 || incomingSeq == 1)
			{
				this.session.getMessageStore().Reset();
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "Reset sequence.");
			}
			else if (incomingSeq > this.session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				this.session.generateResendRequest(this.session.getMessageStore().GetNextTargetMsgSeqNum(), incomingSeq);

				MessageEngine.LogUtils.getLogger().
				WriteDebugLog(this.GetType(), "generate resendrequest from {0} to {1}", 
				              this.session.getMessageStore().GetNextTargetMsgSeqNum(), incomingSeq);

			}
			else if (incomingSeq < this.session.getMessageStore().GetNextTargetMsgSeqNum())
			{
				//this will happen if localside has logon before server
				//reset localside's message sequence to increase syncronize
				//with serverside
				session.reset(incomingSeq, this.session.getMessageStore().GetNextSenderMsgSeqNum());
			}

			//get user id and token
			if (uid != 0)
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "Logon request successfully!");

				token = logonMsg.Token;
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "Got new token: {0}", uid);

				session.setToken(token);
				session.setUserId(uid);
			}
			else
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "Logon failed!");
			}

			//call application		
			if (session.getApplication() != null)
			{
				TBase abstractMsg = session.getAppMessageFactory().create(appData.DataType, appData.Data);

				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "recv logon response:{0}", abstractMsg);

				session.getApplication().onLogonResponse(abstractMsg, session);

				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "recv logon response type:{0}", abstractMsg.GetType());

				// Extra diagnostic logging for one payload type; it runs after the application
				// callback and does not affect it.
				if(abstractMsg is com.ft.app.AppRequest) 
				{
					com.ft.app.AppRequest appRequestMsg = (com.ft.app.AppRequest)abstractMsg;

					MessageEngine.LogUtils.getLogger().
					WriteInfoLog(this.GetType(), "{0}, {1}", System.Text.Encoding.ASCII.GetString(appRequestMsg.Data), appRequestMsg.Text);
				} 
			}
			else 
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "applicaiton not found, ignore msg:{0}", msg);
			}
		}

		public override void onMessage(LogoutRequest msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "rcv {0}", msg);
			
			LogoutRequest logoutMsg = msg;
			Header header = logoutMsg.Header;
			AppData appData = logoutMsg.Data;
			
			if (session.getApplication() != null)
			{
				TBase abstractMsg = session.getAppMessageFactory().create(appData.DataType, appData.Data);
				session.getApplication().onLogout(abstractMsg, session);
			}
			else 
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "applicaiton not found, ignore msg:{0}", msg);
			}
		}

		public override void onMessage(LogoutResponse msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "rcv {0}", msg);
			
			LogoutResponse logoutMsg = msg;
			Header header = logoutMsg.Header;
			AppData appData = logoutMsg.Data;
			
			if (session.getApplication() != null)
			{
				TBase abstractMsg = session.getAppMessageFactory().create(appData.DataType, appData.Data);
				session.getApplication().onLogoutResponse(abstractMsg, session);
			}
			else 
			{
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "applicaiton not found, ignore msg:{0}", msg);
			}
		}

		public override void onMessage(ResendRequest msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "rcv {0}", msg);

			ResendRequest resendRequestMsg = msg;
			Header header = resendRequestMsg.Header;
			
			int from = resendRequestMsg.From;
			int to = resendRequestMsg.To;

			// A To of 0 means up to the last message sent. Example: with next sender sequence 11
			// it becomes 10.
			if(to == 0) to = this.session.getMessageStore().GetNextSenderMsgSeqNum() - 1;

			List<TBase> buffer = new List<TBase>();
			this.session.getMessageStore().Get(from, to, buffer);

			if(buffer.Count == 0)
			{
				// When the store has nothing for the range, the peer is told to skip ahead to the
				// larger of the two bounds.
				this.session.generateSequenceReset(from > to ? from : to);
			
				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "seqence reset to {0}", to);

				return;
			}

			// currentSeq only numbers the log lines, assuming the store returned a contiguous run
			// starting at from.
			int currentSeq = from;
			foreach(TBase msgOut in buffer)
			{
				this.session.sendRawTransport(msgOut);

				MessageEngine.LogUtils.getLogger().
				WriteInfoLog(this.GetType(), "resend No.{0} : {1}", currentSeq, msgOut);
				currentSeq++;

			}
		}

		public override void onMessage(SequenceReset msg, Object obj)
		{
			MessageEngine.LogUtils.getLogger().
			WriteInfoLog(this.GetType(), "rcv {0}", msg);

			SequenceReset sequenceReset = msg;
			int newSeq = sequenceReset.ResetTo;

			// The peer's reset is accepted without checks, and the skipped messages are reported
			// to the application as lost.
			this.session.getMessageStore().SetNextTargetMsgSeqNum(newSeq);
			this.session.onLostMessage();	
		}
	}
}
