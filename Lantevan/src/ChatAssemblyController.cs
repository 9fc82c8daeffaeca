using UnityEngine;

/// <summary>
/// Builds the chat panel (global, club and private tabs) from its prefab.
/// </summary>
public class ChatAssemblyController
{
	public static ChatControlPanelView Load()
	{
		GameObject obj = Object.Instantiate(UIPrefabManager.Load("Chat/ChatControlPanel", false, false)) as GameObject;
		return obj.GetComponent<ChatControlPanelView>();
	}
}
