/*
 * Carries a byte stream over a TcpClient using asynchronous connect, read and write. connect
 * starts the base class's DNS lookup and installs an OnDNSLookup handler, which picks one resolved
 * address in turn and waits a bounded time for BeginConnect. ConnectCallback then starts a
 * background sender thread, which drains the queue filled by send, and a read loop that re-arms
 * BeginRead after each chunk and raises raw data events. Every failure path ends in handleClose,
 * which raises exception and closed events and calls disconnect. Most shared state is touched
 * under lock(this).
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using MessageEngine;

namespace com.ft.core
{
internal class AsynTcpChannel : Channel
{
    private TcpClient tcpClient = null;
    private Thread senderThread = null;
    /// <summary>
    /// Index into the resolved address list, kept across connect calls so that repeated attempts
    /// rotate through the addresses.
    /// </summary>
    private int addIdx = 0;
    
    /// <summary>
    /// Holds outgoing buffers between send and SendWorker; a null entry, put there by disconnect,
    /// is the signal for the worker to stop.
    /// </summary>
    private BlockingQueue<byte[]> queue = new BlockingQueue<byte[]>(100);

    public AsynTcpChannel()
    {
    }

    /// <summary>
    /// Body of the sender thread. It loops while the socket reports connected, takes one buffer at
    /// a time and starts an asynchronous write whose completion is handled in WriteCallback.
    /// </summary>
    private void SendWorker()
    {
        LogUtils.getLogger().WriteInfoLog(GetType(), "SendWorker is running.");
        while (isConnect())
        {
            byte[] data = queue.Dequeue();
            if (data != null)
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "SendWorker get data {0}", System.Text.Encoding.ASCII.GetString(data));
                LogUtils.getLogger().WriteInfoLog(GetType(), "sending data: {0}", Utils.getHex(data));
                try
                {
                    NetworkStream ns = null;
                    // The stream is fetched under the lock because connect and disconnect can
                    // replace or close tcpClient from other threads.
                    lock (this)
                    {
                        ns = tcpClient.GetStream();
                    }
                    ns.BeginWrite(data, 0, data.Length, new System.AsyncCallback(WriteCallback), null);
                }
                catch (Exception e)
                {
                    // A failed write raises the close events and ends this thread.
                    handleClose(e);
                    break;
                }
            }
            else
            {
                // A null item is the stop marker from disconnect.
                LogUtils.getLogger().WriteInfoLog(GetType(), "SendWorker get empty data, quit");
                return;
            }
        }
    }

    /// <summary>
    /// Clearing comes before enqueuing null, so pending buffers are dropped but the stop marker
    /// survives for SendWorker to read.
    /// </summary>
    public override void disconnect()
    {
        lock (this)
        {
            try
            {
                tcpClient.Close();
            }
            catch (Exception e)
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "Exception while close TcpClient", e);
            }
            queue.clear();
            queue.Enqueue(null);
        }
    }

    public override void send(byte[] buffer)
    {
        lock (this)
        {
            queue.Enqueue(buffer);
        }
    }

    /// <summary>
    /// Completes a write started by SendWorker; once the channel is disconnected it returns without
    /// calling EndWrite.
    /// </summary>
    private void WriteCallback(IAsyncResult result)
    {
        lock (this)
        {
            if (!isConnect())
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "WriteCallback: not connected, return");
                return;
            }
            try
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "WriteCallback: write complete!");
                NetworkStream networkStream = tcpClient.GetStream();
                networkStream.EndWrite(result);
            }
            catch (Exception e)
            {
                handleClose(e);
            }
        }
    }

    /// <summary>
    /// Runs when BeginConnect finishes, whether it succeeded or not; EndConnect throws on failure,
    /// and that exception goes to handleClose.
    /// </summary>
    private void ConnectCallback(IAsyncResult result)
    {
        LogUtils.getLogger().WriteInfoLog(GetType(), "ConnectCallback: connected");
        lock (this)
        {
            try
            {
                // Complete the connection.
                tcpClient.EndConnect(result);
                // Removes buffers and any null stop marker left by an earlier disconnect, so the
                // new sender thread does not quit at once.
                queue.clear();
                LogUtils.getLogger().WriteInfoLog(GetType(), "Send queue has been cleaned!");

                // The sender is started before EventConnect is raised, so buffers sent from an
                // OnConnect handler get drained.
                senderThread = new Thread(SendWorker);
                senderThread.IsBackground = true;
                senderThread.Start();
                EventConnect e = new EventConnect(true, this);
                fireEvent(this, e);

                NetworkStream networkStream = tcpClient.GetStream();
                byte[] buffer = new byte[tcpClient.ReceiveBufferSize];
                // The buffer is passed as the async state so ReadCallback can reuse it for every
                // following read.
                networkStream.BeginRead(buffer, 0, buffer.Length, new System.AsyncCallback(ReadCallback), buffer);
            }
            catch (Exception e)
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "exception: {0}", e);
                handleClose(e);
            }
        }
    }
    /// <summary>
    /// Completes one read and raises an EventRawData holding only the bytes read, then starts the
    /// next read into the same buffer. For example, 37 bytes read into an 8192-byte buffer yields
    /// an event with a 37-byte copy. A zero-byte read means the peer closed, and is reported as
    /// EOF.
    /// </summary>
    private void ReadCallback(IAsyncResult result)
    {
        lock (this)
        {
            try
            {
                LogUtils.getLogger().WriteInfoLog(GetType(), "in ReadCallback");
                try
                {
                    int bytesRead;
                    NetworkStream networkStream = tcpClient.GetStream();
                    bytesRead = networkStream.EndRead(result);

                    LogUtils.getLogger().WriteInfoLog(GetType(), "ReadCallback read {0} size.", bytesRead);

                    if (bytesRead == 0)
                    {
                        handleClose(new IOException("EOF"));
                        return;
                    }
                    byte[] buffer = result.AsyncState as byte[];
                    EventRawData er = new EventRawData(buffer, 0, bytesRead, this);
                    fireEvent(this, er);
                    // Reusing the buffer is possible because EventRawData copied the slice above.
                    networkStream.BeginRead(buffer, 0, buffer.Length, new System.AsyncCallback(ReadCallback), buffer);
                }
                catch (Exception e)
                {
                    handleClose(e);
                    LogUtils.getLogger().WriteInfoLog(GetType(), "connection broken!");
                    return;
                }
            }
            finally
            {
                ;
            }
        }
    }

    /// <summary>
    /// Only logs here; fireEvent calls it after delivering a closed event.
    /// </summary>
    public override void reset()
    {
        LogUtils.getLogger().WriteInfoLog(GetType(), "Channel reset");
    }

    /// <summary>
    /// Raises the exception event, closes the socket, then raises the closed event.
    /// Channel.fireEvent delivers OnClosed only while its connected flag is set, so repeated calls
    /// here give at most one OnClosed per connection.
    /// </summary>
    private void handleClose(Exception e)
    {
        lock (this)
        {
            LogUtils.getLogger().WriteInfoLog(GetType(), "exception: {0}", e);
            EventException ee = new EventException(e, this);
            fireEvent(this, ee);
            LogUtils.getLogger().WriteInfoLog(GetType(), "fire close event");
            EventClosed ec = new EventClosed(this);
            LogUtils.getLogger().WriteInfoLog(GetType(), "disconnect()");
            disconnect();
            fireEvent(this, ec);
        }
    }

    /// <summary>
    /// If a client already exists and is connected, the call is ignored; a broken one is closed.
    /// Each attempt then creates a new TcpClient, assigns OnDNSLookup, overwriting any handler set
    /// before, and starts the lookup, whose result comes back through that handler.
    /// </summary>
    public override void connect(string host, int port)
    {
        lock (this)
        {
            try
            {
                if (tcpClient != null)
                {
                    if (isConnect())
                    {
                        LogUtils.getLogger().WriteInfoLog(GetType(), "already connected, ignore!");
                        return;
                    }
                    else
                    {
                        tcpClient.Close();
                        LogUtils.getLogger().WriteInfoLog(GetType(), "already broken, reconnect!");
                    }
                }
                tcpClient = new TcpClient();
                OnDNSLookup = (object sender, EventDNSLookup e) => {
                    var addressList = e.getAddress();
                    // A null list means the lookup failed.
                    if (addressList == null)
                    {
                        var exceptionDNS = new IOException("DNS failed");
                        handleClose(exceptionDNS);
                        return;
                    }
                    
                    try
                    {
                        {
                            // Wraps the rotation; for example, with 2 addresses an addIdx of 2
                            // becomes 0.
                            if (addIdx >= addressList.Count)
                            {
                                addIdx = 0;
                            }
                            IAsyncResult result = tcpClient.BeginConnect(addressList[addIdx], port, new System.AsyncCallback(ConnectCallback), this);
                            WaitHandle wh = result.AsyncWaitHandle;
                            
                            try
                            {
                                // Blocks the thread that delivered the DNS event for at most
                                // MAX_WAIT_SECOND seconds. On timeout it closes the client, raises
                                // the close events, then calls EndConnect only to finish the
                                // pending operation, logging its exception.
                                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(transport.CallbackTimer.MAX_WAIT_SECOND), false))
                                {
                                    tcpClient.Close();
                                    // connect timeout
                                    handleClose(new TimeoutException());
                                    try
                                    {
                                        tcpClient.EndConnect(result);
                                    }
                                    catch (Exception endEx)
                                    {
                                        LogUtils.getLogger().WriteInfoLog(GetType(), "EndConnect after timeout: {0}", endEx);
                                    }
                                }
                            }
                            finally
                            {
                                wh.Close();
                            }
                            // The next attempt uses the next address; with addresses A and B, the
                            // first attempt uses A and leaves addIdx at 1, so the next one uses B.
                            addIdx++;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtils.getLogger().WriteErrorLog(GetType(), "connect exception {0}", ex);
                        addIdx++;
                        // A connect that has already completed, and so closed its wait handle,
                        // keeps its connection.
                        if (!isConnect())
                        {
                            handleClose(ex);
                        }
                    }                    
                };
                base.connect(host, port);
            }
            catch (Exception e)
            {
                LogUtils.getLogger().WriteErrorLog(GetType(), "exception:{0}", e);
                handleClose(e);
            }
        }
    }
    /// <summary>
    /// A null tcpClient throws on access, and that case, like any exception from Connected, yields
    /// false.
    /// </summary>
    public override bool isConnect()
    {
        try
        {
            return tcpClient.Connected;
        }
        catch (Exception e)
        {
            LogUtils.getLogger().WriteInfoLog(GetType(), "exception in isConnect()", e);
            return false;
        }
    }
}
}
