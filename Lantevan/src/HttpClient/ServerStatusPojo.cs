/*
 * Carries a status code and message, a game server address and a list of server entries.
 */
using System.Collections.Generic;

namespace HttpClient
{
	public class ServerStatusPojo
	{	
		public ServerStatusPojo ()
		{
		
		}
		
		//game socket server url
		public string gameServerUrl {get; set;}
		
		public int statusCode { get; set;}
		
		public string statusMsg {get; set;}
		
		public List<ServerInfoPojo> serverInfosList {get; set;}
	}
}
