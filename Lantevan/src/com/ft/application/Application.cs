using System;
using Thrift.Protocol;
using com.ft.transport;

namespace com.ft.application
{
	/// <summary>Called with a response, or with (null, null) when the request timed out; 0 drops the wait, any other value waits again.</summary>
	public delegate int onMessage(TBase msg, object status);

	public delegate void OnConnect();

	public delegate void onDisconnect();

	public delegate void onLogon(uint uid, string token, TBase logon);

	public delegate void onLogout(TBase logout);

	public delegate void onMesssageLost();

	public delegate void onLogger(string tag, string msg);

	/// <summary>A connection to the message server, as the application sees it.</summary>
	public interface Session
	{
		uint getUserId();
		string getToken();
		bool isConnected();
		MessageStore getMessageStore();
		void sendRawTransport(TBase tranportMsg);
	}

	/// <summary>What a session reports to the application above it.</summary>
	public interface MsgApplication
	{
		void onLogon(TBase logon, Session session);
		void onLogonResponse(TBase logonResponse, Session session);
		void onLogout(TBase logout, Session session);
		void onLogoutResponse(TBase logoutResponse, Session session);
		void onRequest(uint servletType, byte[] uuid, TBase app, Session session);
		void onInfo(uint servletType, TBase app, Session session);
		void onConnected(Session session);
		void onClosed(Session session);
		void onLostMessage(Session session);
	}

	/// <summary>Receives the messages the server sends to one servlet id.</summary>
	public interface IServlet
	{
		int getID();
		void onInfo(TBase info);
		TBase onRequest(TBase request);
	}

	/// <summary>The client side of the message engine.</summary>
	public interface IClient
	{
		void start(TBase logonRequest);
		void disconnect();
		bool hasConnected();
		void regServlet(uint servletType, IServlet servlet);
		uint sendRequest(uint servletType, TBase request, onMessage callback, object status);
		void sendInfo(uint servletType, TBase info);
	}
}
