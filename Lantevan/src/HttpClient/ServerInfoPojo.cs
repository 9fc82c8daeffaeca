/*
 * Holds one server entry's id, name, open time, two addresses and a default flag.
 */
namespace HttpClient
{
	public class ServerInfoPojo
	{
		public ServerInfoPojo ()
		{
		    
		}
		
		public int serverId { get; set; }
		public string name { get; set; }
		public string openTime { get; set; }
		public string serverUrl { get; set; }
		public string logoUrl { get; set; }
		public bool  defaultServer { get; set; }
	}
}
