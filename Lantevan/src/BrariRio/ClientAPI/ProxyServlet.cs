/*
 * Adapts a game-level servlet to the byte-level BrariRio.IServlet that the transport calls. The
 * factory turns the incoming type and bytes into a Thrift object, which is passed to the wrapped
 * servlet, and any reply is encoded back into the caller's Response.
 */
using System;

namespace BrariRio.ClientAPI
{
    class ProxyServlet : BrariRio.IServlet
    {
        private IServlet gServlet;
        private IGameMessageFactory messageFactory;

        public ProxyServlet(IServlet servlet, IGameMessageFactory factory)
        {
            gServlet = servlet;
            messageFactory = factory;
        }

        public int getID()
        {
            return gServlet.getID();
        }

        public void onRequest(UInt16 dataType, byte[] requestBuf, BrariRio.Message.Response response)
        {
            // let message factory create the right response
            Thrift.Protocol.TBase gaRequest = messageFactory.create(dataType, requestBuf);
            Thrift.Protocol.TBase gaResponse = gServlet.onRequest(gaRequest);
            // The Response is filled in place, and the caller reads DataType and Data after this
            // returns.
            response.DataType = (UInt16)messageFactory.getIndex(gaResponse);
            response.Data = messageFactory.serialize(gaResponse);
        }

        public void onInfo(UInt16 dataType, byte[] request)
        {
            Thrift.Protocol.TBase gaInfo = messageFactory.create(dataType, request);
            gServlet.onInfo(gaInfo);
        }
    }
}
