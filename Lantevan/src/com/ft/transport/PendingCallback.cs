/*
 * Counts down a timeout and then reports its callback ID when it has run out.
 */
namespace com.ft.transport
{
	class PendingCallback
	{
		public int callbackID;
		public int leftCnt;

		public PendingCallback (int uuid, int timeout)
		{
			this.callbackID = uuid;
			this.leftCnt = timeout;
		}

		/// <summary>
		/// With timeout 2, calls return 0, 0, then callbackID.
		/// </summary>
		public int canLoad ()
		{
			if (this.leftCnt > 0)
			{
				this.leftCnt--;
				return 0;
			}
			return this.callbackID;
		}
	}
}
