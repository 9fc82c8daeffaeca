namespace HttpClient
{
	/// <summary>
	/// Holds the version server's answer: the server status and list, whether the client must be
	/// updated (with the notes and the store url), and the resource version the server serves.
	/// </summary>
	public class VersionResponse
	{
		public ServerStatusPojo serverStatus { get; set; }
		
		// shown when the server is down
		public string serverInfo { get; set; }
		
		public bool needUpdate { get; set; }
		
		public string notes { get; set; }
		
		public string url { get; set; }
		
		public int resourceVersion { get; set; }
	}
}
