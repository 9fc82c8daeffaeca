/*
 * TCP transport for the channel layer. connect registers a handler for the base class's DNS lookup
 * event and then calls base.connect. The handler tries each resolved address in turn, connecting
 * synchronously, and fires an EventConnect for the first success. receive and send then work
 * directly on the connected socket, looping until the whole buffer is filled or written. isConnect
 * and disconnect wrap the shared TcpClient and log errors instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using MessageEngine;
namespace com.ft.core
{
	internal class TCPChannel : Channel
	{
		private TcpClient tcpClient = new TcpClient();

        public TCPChannel()
		{

		}

		public override void reset()
		{

		}

        public override Boolean isConnect()
		{
			try
			{
				return this.tcpClient.Connected;
			}
			catch (Exception ex)
			{
                LogUtils.getLogger().WriteInfoLog(this.GetType(),"exception in isConnect()",ex);
				return false;
			}
		}

		public override void disconnect()
		{
			try
			{
				this.tcpClient.Close();
			}
			catch (Exception ex)
			{
                LogUtils.getLogger().WriteInfoLog(this.GetType(), "exception: {0}", ex);
			}
		}

		public override void connect(String host, int port)
		{
			try
			{
				// A failed address is logged and the next one is tried. If every address fails, no
				// EventConnect is fired and nothing is thrown to the caller.
				this.OnDNSLookup += (Object sender, EventDNSLookup e) =>
				{
                    List<IPAddress> addressList = e.getAddress();
                    foreach (IPAddress item in addressList)
					{
						try
						{
							IPEndPoint localEndPoint = new IPEndPoint(item, port);
							this.tcpClient.Connect(localEndPoint);
                            LogUtils.getLogger().WriteInfoLog(this.GetType(), "TCPChannel connected to: {0} -> {1}", this.tcpClient.Client.LocalEndPoint, this.tcpClient.Client.RemoteEndPoint);
							EventConnect ec = new EventConnect(true, this);
							this.fireEvent(this.tcpClient, ec);
							// Stops after the first successful connection, so later addresses are
							// not tried on the already connected client.
							break;
						}
						catch (Exception ex)
						{
                            LogUtils.getLogger().WriteErrorLog(this.GetType(), "connect exception {0}", ex);
							continue;
						}
					}
				};
				base.connect(host, port);
			}
			catch (Exception ex)
			{
                LogUtils.getLogger().WriteErrorLog(this.GetType(), "exception:{0}", ex);
				return;
			}
		}

        /// <summary>
        /// Blocks until buffer is completely filled. For example, if the first Receive on a 10-byte
        /// buffer returns 4, the next call asks for 6 more at offset 4. If the client is not
        /// connected, it returns at once and leaves buffer untouched.
        /// </summary>
        public void receive(byte[] buffer)
        {
            if (this.tcpClient != null && this.tcpClient.Client.Connected)
            {
                Socket to_read = this.tcpClient.Client;
                int tickCount = Environment.TickCount;
                int start = 0;
                do
                {
                    try
                    {
                        LogUtils.getLogger().WriteDebugLog(this.GetType(), "call blocking read");
                        int read = to_read.Receive(buffer, 0 + start, buffer.Length - start, SocketFlags.None);
                        // A zero-byte read from a blocking socket means the peer has closed. It is
                        // turned into a ConnectionReset error, which the catch below rethrows.
                        if (read == 0 && buffer.Length > 0)
                        {
                            throw new SocketException((int)SocketError.ConnectionReset);
                        }
                        start += read;
                        LogUtils.getLogger().WriteDebugLog(this.GetType(),"read data:{0}",System.Text.Encoding.UTF8.GetString(buffer, 0, start));
                    }
                    catch (SocketException ex)
                    {
                        // Only would-block, pending and no-buffer-space errors are retried after a
                        // 30 ms sleep. Any other socket error propagates to the caller.
                        if (ex.SocketErrorCode != SocketError.WouldBlock && ex.SocketErrorCode != SocketError.IOPending && ex.SocketErrorCode != SocketError.NoBufferSpaceAvailable)
                        {
                            LogUtils.getLogger().WriteErrorLog(this.GetType(), "exception");
                            throw ex;
                        }
                        Thread.Sleep(30);
                    }
                }while (start < buffer.Length);
            }
        }

		/// <summary>
		/// Like receive, loops until the socket has accepted every byte, advancing start by each
		/// partial Send count. Nothing is sent when the client is not connected.
		/// </summary>
		public override void send(byte[] buffer)
		{
			if (this.tcpClient != null && this.tcpClient.Client.Connected)
			{
				Socket to_write = this.tcpClient.Client;
				int tickCount = Environment.TickCount;
				int start = 0;
				do
				{
					try
					{
						start += to_write.Send(buffer, 0 + start, buffer.Length - start, SocketFlags.None);
					}
					catch (SocketException ex)
					{
						if (ex.SocketErrorCode != SocketError.WouldBlock && ex.SocketErrorCode != SocketError.IOPending && ex.SocketErrorCode != SocketError.NoBufferSpaceAvailable)
						{
							throw ex;
						}
						Thread.Sleep(30);
					}
				}while (start < buffer.Length);
			}
		}
        
	}
}
