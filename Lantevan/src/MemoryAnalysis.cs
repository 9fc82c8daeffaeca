/*
 * Debug overlay, toggled by the Menu key, that lists texture objects with their names. Hiding it
 * drops the list and asks Unity to unload unused assets, and the touch handler returns the current
 * show flag.
 */
using UnityEngine;

public class MemoryAnalysis : BaseMonoBehaviour {
	
	private Object[] texs = null;
	private bool show = false;
	private Vector2 _scroll = Vector2.zero;

	private void Awake()
	{
		touchableObject.SetDownEvent(()=>show);
	}

	void OnLevelWasLoaded (int level)
	{
		Refresh();
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Menu))
		{
			if(show)
			{
				texs = null;
				
				Resources.UnloadUnusedAssets();
			}
			else
				Refresh();
			show = !show;
		}
	}
	
	void Refresh()
	{
	}
	
	void OnGUI()
	{
		// Nothing is drawn until texs is assigned.
		if (texs == null) {
			return;
		}
		
		GUILayout.BeginHorizontal();
		if (show) {
			GUILayout.Label("texture count="+texs.Length);
			_scroll = GUILayout.BeginScrollView(_scroll);
			for (int i = 0; i < texs.Length; i++) {
				GUILayout.Box(texs[i] as Texture2D, GUIStyle.none);
				GUILayout.Label(texs[i].name);
			}
			GUILayout.EndScrollView();
		}
		GUILayout.EndHorizontal();
	}
}
