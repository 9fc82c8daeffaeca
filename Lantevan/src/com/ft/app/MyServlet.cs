using com.ft.application;
using MessageEngine;
using Thrift.Protocol;

namespace com.ft.app
{
	/// <summary>The demo's catch-all servlet: logs what it receives and answers a request with it.</summary>
	public class MyServlet : IServlet
	{
		public int getID()
		{
			return 0;
		}

		public void onInfo(TBase info)
		{
			LogUtils.getLogger().WriteInfoLog(this.GetType(), "MyServlet.onInfo: {0}", info);
		}

		public TBase onRequest(TBase request)
		{
			LogUtils.getLogger().WriteInfoLog(this.GetType(), "MyServlet.onRequest: {0}", request);
			return request;
		}
	}
}
