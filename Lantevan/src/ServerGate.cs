/*
 * Builds the list of selectable game servers from a version response and remembers the player's
 * chosen server across sessions. Setup must run before serverCount, GetServer or defaultServer,
 * because they all read the static list it creates. Setup also marks the server with the highest
 * ID as new. The chosen server ID lives in PlayerPrefs, so it outlasts the list and is matched
 * against it again by ID.
 */
using System;
using System.Collections.Generic;
using HttpClient;
using UnityEngine;


public class ServerGate
{
	private static List<ServerItem> _servers = null;

	public static void Setup (VersionResponse response)
	{
		ServerStatusPojo serverStatus = response.serverStatus;
		_servers = new List<ServerItem> ();
		
		int newestID = -1;
		ServerItem newestServer = null;
		// The list is replaced before this check, so a null server list leaves it empty rather
		// than stale, and serverCount then returns 0.
		if (serverStatus.serverInfosList == null) {
			return;
		}
		for (int i = 0; i < serverStatus.serverInfosList.Count; i++) {
			ServerInfoPojo serverInfo = serverStatus.serverInfosList [i];
			ServerItem serverItem = new ServerItem (serverInfo);
			if (serverItem.isDefault && defaultServerID == -1) {
				// A server flagged as default is taken only while the player has chosen none, so
				// the first flagged one in the list wins.
				defaultServerID = serverItem.ID;
			} 
			//find the newest server
			if (newestID <= serverItem.ID) {
				// Because the comparison is <=, a tie on ID goes to the later entry: for IDs 3, 5,
				// 5, the second 5 is marked new.
				newestID = serverItem.ID;
				newestServer = serverItem;
			}
			_servers.Add (serverItem);
		}
		//add the tag "new" to the newest server
		if (newestServer != null) {
			newestServer.isNew = true;
		}
	}

	public static int serverCount {
		get { return _servers.Count; }
	}
	
	public static ServerItem GetServer (int index)
	{
		return _servers [index];
	}

	public static int defaultServerID {
		// A value of -1 means no server has been chosen yet.
		get { return PlayerPrefs.GetInt ("DefaultServerID", -1); }
		set { PlayerPrefs.SetInt ("DefaultServerID", value); }
	}

	public static ServerItem defaultServer {
		get {
			for (int i = 0; i < serverCount; i++) {
				// This is a linear search by ID. It returns null if the saved ID is absent from
				// the current list, such as a server no longer offered.
				if (defaultServerID == _servers [i].ID) {
					return _servers [i];
				}
			}
			return null;
		}
	}

	public class ServerItem
	{
		public bool isNew{get;set;}

		public string name{ get; private set; }

		public string address{ get; private set; }
		
		public int port{ get; private set; }
		
		public string imageURL{ get; private set; }

		public int ID{ get; private set; }
		
		public float overload {
			get {
				return 0;
			}
		}
		
		public bool isDefault{ get; private set; }
		
		public string timestamp{ get; private set; }
		
		public ServerItem (ServerInfoPojo serverInfo)
		{
			name = serverInfo.name;
			ID = serverInfo.serverId;
			timestamp = serverInfo.openTime;
			String serverUrl = serverInfo.serverUrl;
			// serverUrl must have the form host:port. For example, "host:9000" gives address
			// "host" and port 9000, while a URL with no colon throws on the index.
			String[] serverInfos = serverUrl.Split(':');
			address = serverInfos [0];
			port = int.Parse (serverInfos [1]);
			imageURL = serverInfo.logoUrl;
			isDefault = serverInfo.defaultServer;
		}
	}
}
