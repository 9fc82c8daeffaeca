// Stand-in for the Google+ sign-in plugin: nobody is signed in, and Login answers "canceled".
// A test signs a player in by setting playerID before Login.
using System;

public static class PlusPlugin
{
	public static event Action onConnected, onConnectionCanceled;
	public static bool isConnected { get; private set; }
	public static string playerID { get; set; }
	public static void Setup() { }
	public static void Login()
	{
		isConnected = !string.IsNullOrEmpty(playerID);
		if (isConnected) onConnected?.Invoke();
		else onConnectionCanceled?.Invoke();
	}
	public static void RevokeAccessAndDisconnect() { isConnected = false; playerID = null; }
}
