/*
 * Console program that shows how a MessageClient is wired up. It targets a local server on port
 * 10011 with game id 1, and it registers connect, disconnect, logon and logout callbacks that only
 * log what they receive. It also registers a servlet under id 0, starts the client with an
 * application request and then waits for console input before exiting.
 */
using System;
using Thrift.Protocol;
using com.ft.app;
using com.ft.core;
using com.ft.application;
namespace MessageEngine.application
{
    class MessageClientDemo
    {

        private static onMessage mOnMessage;
        private static OnConnect mOnConnect;
        private static onDisconnect mOnDisconnect;
        private static onLogon mOnLogon;
        private static onLogout mOnLogout;

        public MessageClientDemo()
        {
        }

        public static void Main(string[] args)
        {
            LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), "MessageClientDemo is running!");
            MessageClient client = new MessageClient("127.0.0.1", 10011, new MessageFactory());
            client.setGameID(1);
            //创建应用层请求参数
            AppRequest req = new AppRequest();
            req.Text = "logon request: abc-123-a21";
            //定义发送请求的回调函数
            mOnMessage = delegate(TBase message, object status)
            {
                LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), " request callback :{0}", message);
                return 0;
            };
            //定义连接成功后的回调函数
            mOnConnect = delegate()
            {
                LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), "app connected!");
            };
            //注册连接成功后的回调函数
            client.regConnect(mOnConnect);
            //定义连接断开后的回调函数
            mOnDisconnect = delegate()
            {
                LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), "app disconnected!");
            };
            //注册连接断开的回调函数
            client.regDisconnect(mOnDisconnect);
            //定义登录服务器后的回调函数
            mOnLogon = delegate(uint uid, string token, TBase logon)
            {
                LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), "onLogon: {0} {1} {2}", uid, token, logon);
            };
            //注册连接登录的回调函数
            client.regOnLogon(mOnLogon);
            //定义登出服务器后的回调函数
            mOnLogout = delegate(TBase logout)
            {
                LogUtils.getLogger().WriteInfoLog(typeof(MessageClientDemo), "onLogout: {0}", logout);
            };
            //注册连接登出的回调函数
            client.regOnLogout(mOnLogout);
            //创建notice处理器, 注册notice处理器

            IServlet servlet = new MyServlet();
            // This is registered before start(req), like the callbacks above, so every handler is
            // attached before the client is started.
            client.regServlet(0, servlet);

            // req carries the logon text set above into start.
            client.start(req);

            Console.WriteLine("Press entry to quit.");
            // Console.Read blocks until input arrives, which on a line-buffered console happens
            // after Enter; then Main prints Quit and returns.
            Console.Read();
            Console.WriteLine("Quit.");

        }
    }
}
