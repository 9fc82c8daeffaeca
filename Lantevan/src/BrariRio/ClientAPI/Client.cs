/*
 * Wraps a TcpGameClient so callers work with Thrift objects instead of raw bytes. Outgoing
 * messages go through the IGameMessageFactory, which gives a UInt16 type index and a serialized
 * payload. Replies that come back as a type and bytes are rebuilt by the same factory before the
 * caller's callback runs. Registered servlets are wrapped in ProxyServlet for the transport, while
 * CServlet adapts in the opposite direction. Connection, logon, logout, ids and servlet
 * registration are all forwarded to the one TcpGameClient that the constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using BrariRio.API;

namespace BrariRio.ClientAPI
{
    public class Client : IClient
    {
        /// <summary>
        /// Adapts a low-level servlet back to the game-level interface. onRequest serializes the
        /// Thrift request, lets the low servlet fill a fresh Response in place, and rebuilds a
        /// Thrift object from that Response's DataType and Data. onInfo does the same with no
        /// reply.
        /// </summary>
        public class CServlet : IServlet
        {
            private BrariRio.IServlet lowServlet;
            IGameMessageFactory fact;

            public CServlet(BrariRio.IServlet lowServlet, IGameMessageFactory fact)
            {
                this.lowServlet = lowServlet;
                this.fact = fact;
            }

            public int getID()
            {
                return lowServlet.getID();
            }

            public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
            {
                BrariRio.Message.Response response = new BrariRio.Message.Response();

                // The factory index is cast to UInt16 without a check, so an index of 65536
                // reaches the servlet as 0.
                lowServlet.onRequest((UInt16)fact.getIndex(request), fact.serialize(request), response);

                return fact.create(response.DataType, response.Data);
            }

            public void onInfo(Thrift.Protocol.TBase info)
            {
                lowServlet.onInfo((UInt16)fact.getIndex(info), fact.serialize(info));
            }
        }

        /// <summary>
        /// This is static, so all Client instances share it. The constructor that takes a timeout
        /// overwrites it, which changes the value that later instances built with the other
        /// constructor pass to TcpGameClient.
        /// </summary>
        private static int REQUEST_TIMEOUT = 8;

        /// <summary>
        /// Static like the fields below, so the host, port and callbacks last given to any Client
        /// are seen by all of them.
        /// </summary>
        private static string HOST_NAME = "127.0.0.1";
        private static int PORT_NUM = 10000;
        private static Action<Object> connCallback;
        private static Action<Object> autoConnCallback;
        private static bool bTryAutoConnect = false;
        /// <summary>
        /// Holds game-level servlets by type, next to the transport registration, and is also the
        /// lock for registering and unregistering.
        /// </summary>
        private Dictionary<UInt32, IServlet> servlets = new Dictionary<UInt32,IServlet>();
        private BrariRio.API.TcpGameClient tcpGameClient = null;
        private AutoResetEvent autoEvent = new AutoResetEvent(false);
        private IGameMessageFactory messageFactory;

        private onDisconnect discCallback = null;

        /// <summary>
        /// Both constructors create tcpGameClient, so the callback is always forwarded to the
        /// transport as well as stored for getDiscCallback.
        /// </summary>
        public void regDisconnect(onDisconnect discCallback)
        {
            this.discCallback = discCallback;
            if (tcpGameClient != null)
            {
                tcpGameClient.regDisconnect(this.discCallback);
            }
        }

        public onDisconnect getDiscCallback()
        {
            return this.discCallback;
        }

        public void setAutoConnectCallback(System.Action<Object> callback, Object status)
        {
            // A null callback only clears the flag and keeps the callback stored earlier, so
            // resumeAutoConnect can later set the flag again.
            if (null != callback)
            {
                autoConnCallback = callback;
                bTryAutoConnect = true;
            }
            else
            {
                bTryAutoConnect = false;
            }
        }

        public void pauseAutoConnect() { bTryAutoConnect = false; }

        public void resumeAutoConnect() { bTryAutoConnect = true; }

        private BrariRio.IServlet buildLowServlet(IServlet servlet)
        {
            BrariRio.IServlet srv = new ProxyServlet(servlet, messageFactory);
            return srv;
        }

        // connect callback
        public void connect(System.Action<Object> callback, Object status)
        {
            // Locking on this makes both connect overloads and stop run one at a time per
            // instance.
            lock (this)
            {
                Action<object> newcb = new Action<object>((param) =>
                    {
                        callback(param);
                    });
                tcpGameClient.connect(newcb, status);                    
            }
        }

        public void connect(string host, int port, System.Action<Object> callback, Object status)
        {
            lock (this)
            {
                HOST_NAME = host;
                PORT_NUM = port;
                // Stored in static fields before connecting, so the latest host, port and callback
                // replace those of any earlier call on any instance.
                connCallback = callback;

                tcpGameClient.connect(host, port, connCallback, status);
            }
        }

        public void disconnect()
        {
            // The flag is cleared before disconnecting, so auto-connect stays off after a
            // deliberate disconnect; stop does the same under the instance lock.
            bTryAutoConnect = false;
            tcpGameClient.disconnect();
        }

        public void stop()
        {
            lock (this)
            {
                bTryAutoConnect = false;
                disconnect();
            }
        }

        public void regServlet(UInt32 servletType, IServlet servlet)
        {
            lock (servlets)
            {
                // Dictionary.Add throws on a duplicate servletType before the transport is
                // touched, so a failed call leaves both registrations unchanged.
                servlets.Add(servletType, servlet);

                tcpGameClient.regServlet(servletType, buildLowServlet(servlet));
            }
        }

        public void unRegServlet(UInt32 servletType)
        {
            lock (servlets)
            {
                // Remove returns false for an unknown type instead of throwing, and the transport
                // is asked to unregister either way.
                servlets.Remove(servletType);

                tcpGameClient.unRegServlet(servletType);
            }
        }

        public void regOnLogout(onLogout callback)
        {
            tcpGameClient.regOnLogout(callback);
        }

        public void sendLogon(UInt32 servletType, Thrift.Protocol.TBase logonMsg, onMessage callback, Object status)
        {
            // Only the decoded reply and the caller's status reach the callback; the session
            // status byte from the transport is dropped here.
            onLogon logon = new onLogon(
                    (byte sessionStatus, UInt16 dataType, byte[] logonReplyData) =>
                    {
                        Thrift.Protocol.TBase replyMsg = messageFactory.create(dataType, logonReplyData);
                        callback(replyMsg, status);
                    }
                );

            tcpGameClient.sendLogon(servletType, (UInt16)messageFactory.getIndex(logonMsg), messageFactory.serialize(logonMsg), logon);
        }

        public void sendRequest(UInt32 servletType, Thrift.Protocol.TBase request, onMessage callback, Object status, int timeoutSec)
        {
            // The transport reply is decoded only when bytes arrived; a null reply reaches the
            // callback as a null message.
            onRequest wrapper = new BrariRio.onRequest(
                    (UInt16 dataType, byte[] reply) =>
                    {
                        Thrift.Protocol.TBase replyMsg = null;
                        if (reply != null)
                        {
                            replyMsg = messageFactory.create(dataType, reply);
                        }
                        else
                        {
                            replyMsg = null; //NULL indicates timeout on game level
                        }

                        callback(replyMsg, status);
                    }
                );

            // The explicit timeoutSec goes to the transport; the overload below omits it and
            // leaves the timeout to TcpGameClient.
            tcpGameClient.sendRequest(servletType, (UInt16)messageFactory.getIndex(request), messageFactory.serialize(request), wrapper, timeoutSec);
        }

        public void sendRequest(UInt32 servletType, Thrift.Protocol.TBase request, onMessage callback, Object status)
        {
             onRequest wrapper = new BrariRio.onRequest(
                    (UInt16 dataType, byte[] reply) =>
                    {
                        Thrift.Protocol.TBase replyMsg = null;
                        if(reply != null)
                        {
                            replyMsg = messageFactory.create(dataType, reply);
                        }
                        else 
                        {
                            replyMsg = null; //NULL indicates timeout on game level
                        }

                         callback(replyMsg, status);
                    }
                );

            tcpGameClient.sendRequest(servletType, (UInt16)messageFactory.getIndex(request), messageFactory.serialize(request), wrapper);
        }

        public void sendInfo(UInt32 servletType, Thrift.Protocol.TBase info)
        {
            tcpGameClient.sendInfo(servletType, (UInt16)messageFactory.getIndex(info), messageFactory.serialize(info));
        }

        public void sendRequest(Thrift.Protocol.TBase request, onMessage callback, Object status)
        {
            // Servlet type 0 is used when the caller names none, and sendInfo below does the same.
            sendRequest(0u, request, callback, status);
        }

        public void sendInfo(Thrift.Protocol.TBase info)
        {
            sendInfo(0u, info);
        }

        public bool hasConnected()
        {
            return tcpGameClient.hasConnected();
        }

        // contructor
        public Client(IGameMessageFactory messageFactory)
        {
            this.messageFactory = messageFactory;
            tcpGameClient = new BrariRio.API.TcpGameClient(REQUEST_TIMEOUT);
        }

        public Client(int reqtimeout, IGameMessageFactory messageFactory)
        {
            this.messageFactory = messageFactory;
            REQUEST_TIMEOUT = reqtimeout;
            tcpGameClient = new BrariRio.API.TcpGameClient(REQUEST_TIMEOUT);
        }

        public void setGameID(uint gameID)
        {
            // The game and user ids are kept on the transport object, and the getters read them
            // back from it.
            tcpGameClient.gameID = gameID;
        }

        public uint getGameID()
        {
            return tcpGameClient.gameID;
        }

        public void setUserID(uint userID)
        {
            tcpGameClient.userID = userID;
        }

        public uint getUserID()
        {
            return tcpGameClient.userID;
        }

        public void regLogCallback(onLogger logcallback)
        {
            // The logger callback is static in ConnectorLogger, so it applies to every Client, not
            // just this one.
            ConnectorLogger.regLoggerCallback(logcallback);
        }
    }
}
