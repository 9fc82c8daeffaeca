/*
 * Defines the abstract network channel and the events it raises. fireEvent routes each event type
 * to its handler field under a lock, and EventConnect and EventClosed toggle the connected flag so
 * that a close is delivered once per connection. The base connect resolves the host through
 * DNSUtils and feeds the result back as an EventDNSLookup, leaving subclasses to act on it through
 * OnDNSLookup. The remaining classes are event payloads, each also carrying its Channel.
 */
using System;
using System.Net;
using System.Collections.Generic;
using MessageEngine;

namespace com.ft.core
{
    public abstract class Channel
    {
        public delegate void ConnectHandler(object sender, EventConnect e);
        public delegate void DisconnectHandler(object sender, EventClosed e);
        public delegate void RcvDataHandler(object sender, EventRawData e);
        public delegate void DNSLookupHandler(object sender, EventDNSLookup e);
        public delegate void ExceptionHandler(object sender, EventException e);
        public ConnectHandler OnConnect = null;
        public DisconnectHandler OnClosed = null;
        public RcvDataHandler OnReceive = null;
        public DNSLookupHandler OnDNSLookup = null;
        public ExceptionHandler OnException = null;

        public abstract void reset();
        private DNSUtils dns = new DNSUtils();
        public abstract void send(byte[] buffer);
        public abstract void disconnect();
        public abstract bool isConnect();
        /// <summary>
        /// Starts true, so a close that happens before any successful connect still reaches
        /// OnClosed once. It is also read outside the lock for logging.
        /// </summary>
        public volatile bool connected = true;

        protected Channel()
        {
            
        }

        /// <summary>
        /// Handler exceptions are caught and logged here, so they never reach the socket callback
        /// threads that raise events. Since the lock is re-entrant, a handler can call back into
        /// this channel on the same thread.
        /// </summary>
        public void fireEvent(object sender, EventArgs e)
        {
            LogUtils.getLogger().WriteInfoLog(this.GetType(), "fire event: {0}", e);
            LogUtils.getLogger().WriteInfoLog(this.GetType(), "channel connected: {0}", connected);
            lock (this)
            {
                try
                {
                    if (e is EventConnect)
                    {
                        connected = true;
                        if (OnConnect != null)
                        {
                            OnConnect(sender, (EventConnect)e);
                            LogUtils.getLogger().WriteInfoLog(this.GetType(), "OnConnect() return.");
                        } else {
                            LogUtils.getLogger().WriteInfoLog(this.GetType(), "OnConnect = null, ignore");
                        }
                    }
                    else if (e is EventClosed)
                    {
                        // Only the first closed event after a connect is delivered and triggers
                        // reset; later ones are dropped.
                        if (connected)
                        {
                            connected = false;
                            if (OnClosed != null)
                            {
                                OnClosed(sender, (EventClosed)e);
                            }
                            reset();
                        }
                    }
                    else if (e is EventRawData)
                    {
                        if (OnReceive != null)
                        {
                            OnReceive(sender, (EventRawData)e);
                        }
                    }
                    else if (e is EventDNSLookup)
                    {
                        if (OnDNSLookup != null)
                        {
                            OnDNSLookup(sender, (EventDNSLookup)e);
                        }
                    }
                    else if (e is EventException && OnException != null)
                    {
                        OnException(sender, (EventException)e);
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.getLogger().WriteInfoLog(this.GetType(), "exception while fireEvent()", ex);
                }
            }
        }

        /// <summary>
        /// The lookup callback always raises EventDNSLookup, with a null sender, even when the
        /// address list is null, so OnDNSLookup must handle failure itself.
        /// </summary>
        public virtual void connect(string host, int port)
        {
            DnsLookup task = new DnsLookup(addressList =>
            {
                if (addressList == null)
                {

                }
                else
                {
                    LogUtils.getLogger().WriteDebugLog(this.GetType(), "port :{0}", port);
                    foreach (IPAddress ipAddr in addressList)
                    {
                        LogUtils.getLogger().WriteDebugLog(this.GetType(), "found connect address:{0}", ipAddr);
                    }
                }
                EventDNSLookup de = new EventDNSLookup(addressList, this);
                fireEvent(null, de);
            });
            dns.lookup(host, task);
        }
    }

    public class NetEvent : EventArgs
    {
        public bool upStreamEvent;
        
        private Channel channel;

        public NetEvent(Channel channel)
        {
            this.channel = channel;
        }

        public Channel getChannel()
        {
            return channel;
        }
    }

    public class EventConnect : NetEvent
    {
        private bool success;

        public EventConnect(bool success, Channel channel)
            : base(channel)
        {
            this.success = success;
        }

        public bool isSuccess()
        {
            return success;
        }
    }

    public class EventClosed : NetEvent
    {
        public EventClosed(Channel channel)
            : base(channel)
        {
        }
    }

    public class EventAppMsg : NetEvent
    {
        private object message;

        public EventAppMsg(object msg, Channel channel)
            : base(channel)
        {
            message = msg;
        }

        public object getMessage()
        {
            return message;
        }
    }

    public class EventRawData : NetEvent
    {
        private byte[] data;

        /// <summary>
        /// Keeps the caller's array as is; the offset overload below copies instead.
        /// </summary>
        public EventRawData(byte[] data, Channel channel)
            : base(channel)
        {
            this.data = data;
        }

        /// <summary>
        /// Copies length bytes starting at offset, so the source buffer can be reused once this
        /// returns.
        /// </summary>
        public EventRawData(byte[] data, int offset, int length, Channel channel)
            : base(channel)
        {
            this.data = new byte[length];
            Array.Copy(data, offset, this.data, 0, length);
        }

        public byte[] getData()
        {
            return data;
        }
    }
    
    public class EventDNSLookup : NetEvent
    {
        /// <summary>
        /// Null when the lookup failed.
        /// </summary>
        private List<IPAddress> addressList;
        public EventDNSLookup(List<IPAddress> addresses, Channel channel) : base(channel)
        {
            addressList = addresses;
        }

        public List<IPAddress> getAddress()
        {
            return addressList;
        }
    }

    public class EventException : NetEvent
    {
        private Exception e;
        public EventException(Exception e, Channel channel) : base(channel)
        {
            this.e = e;
        }

        public Exception getCause()
        {
            return e;
        }
    }
}
