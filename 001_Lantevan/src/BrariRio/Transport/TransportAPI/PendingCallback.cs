namespace BrariRio.Transport.TransportAPI
{
	/// <summary>
	/// Countdown entry for one pending request, measured in timer ticks.
	/// </summary>
	class PendingCallback
	{
		public uint callbackID;
		public int leftCnt;

		public PendingCallback (uint uuid, int timeout)
		{
			this.callbackID = uuid;
			this.leftCnt = timeout;
		}

		/// <summary>
		/// Returns 0 while ticks remain, otherwise the uuid that is due to expire.
		/// </summary>
		public uint canLoad ()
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
