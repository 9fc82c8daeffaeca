/*
 * Scene-wide lookup of TextureRegion assets by name. The first TextureManager to wake becomes the
 * shared instance and builds a dictionary from its textureRegions array; later ones log an error
 * and destroy their GameObject. Instance finds and initializes one from the scene if accessed
 * before any Awake, and OnDestroy frees the slot for the next one.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureManager : MonoBehaviour {
//-----------------------------------------------------------
//	Fields
//-----------------------------------------------------------
#region Fields
	public string[] textureRegionPaths;
	[SerializeField]
	public TextureRegion[]	textureRegions;
	
	private Dictionary<string, TextureRegion>	regions = new Dictionary<string, TextureRegion>();
	
	private static TextureManager instance;
#endregion
	
//-----------------------------------------------------------
//	Unity3D callbacks
//-----------------------------------------------------------
#region Unity3D callbacks
	void Awake () {
		if (instance == null) {
			instance = this;
			Init();
		} else if (instance != this) {
			Debug.LogError("More than one GarageTextureManager");
			Destroy(gameObject);
		}
	}
	
	private void Init() {
		foreach (TextureRegion regionTmp in textureRegions) {
			// Duplicate names keep the first region, which also makes a second Init call harmless.
			if(regions.ContainsKey(regionTmp.name)) continue;
			regions.Add (regionTmp.name, regionTmp);
		}
	}
#endregion
	
//-----------------------------------------------------------
//	Public Methods
//-----------------------------------------------------------
#region Public Methods
	public TextureRegion Find(string name) {
		TextureRegion GTR = null;
		regions.TryGetValue (name, out GTR);
		
		// Missing names log an error and return null.
		if(GTR == null) {
			Debug.LogError("No Texture:"+name);
		}
		
		return GTR;
	}
#endregion
	
//-----------------------------------------------------------
//	Unity3D Callbacks
//-----------------------------------------------------------
#region Unity3D Callbacks
	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
	
	
	static public TextureManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(TextureManager)) as TextureManager;
				instance.Init();
			}
			return instance;
		}
	}
#endregion
}
