using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Resolves UI prefabs by path, first from asset bundles in the order AddBundle registered them,
/// then from Resources under "Prefabs/". Load does this at once; LoadAsync does it as a coroutine
/// that reports progress and passes the result to onDone. Only calls with cached true store their
/// result, null included.
/// </summary>
public class UIPrefabManager {
	static Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();
	static List<AssetBundle> _prefabBundles = new List<AssetBundle>();

	public static void AddBundle(AssetBundle bundle) {
		if(!_prefabBundles.Contains(bundle)) _prefabBundles.Add (bundle);
	}

	public static void ClearCache() {
		_cache.Clear ();
	}

	static GameObject LoadFromAssetbundle(string path) {
		for(int i=0; i<_prefabBundles.Count; i++) {
			if(_prefabBundles[i].Contains(path)) {
				return (_prefabBundles[i].Load(path, typeof(GameObject)) as GameObject);
			}
		}
		return null;
	}

	public static GameObject Load(string path, bool isInternal = false, bool cached = false) {
		// Any cached entry is returned even when cached is false, including a stored null.
		if(_cache.ContainsKey(path)) return _cache[path];
		GameObject asset = LoadFromAssetbundle(path);
		if(asset == null) asset = Resources.Load<GameObject>("Prefabs/" + path);
		if(cached == true) _cache.Add (path, asset);
		return asset;
	}

	public static Coroutine LoadAsync(string path, System.Action<GameObject> onDone, System.Action<float> onProgress = null, bool cached = false) {
		return MainThreadRunner.RunCoroutine(RoutineLoadAsync(path, onDone, onProgress, cached));
	}

	static IEnumerator RoutineLoadAsync(string path, System.Action<GameObject> onDone, System.Action<float> onProgress = null, bool cached = false) {
		if(_cache.ContainsKey(path)) {
			if(onProgress != null) onProgress(1f);
			if(onDone != null) onDone(_cache[path]);
			yield break;
		}

		GameObject asset = null;
		for(int i=0; i<_prefabBundles.Count; i++) {
			if(_prefabBundles[i].Contains(path)) {
				var req = _prefabBundles[i].LoadAsync(path, typeof(GameObject));
				while(req.isDone == false) {
					if(onProgress != null) onProgress(req.progress);
					yield return 0;
				}
				asset = (req.asset as GameObject);
				break;
			}
		}

		if(asset == null) {
			ResourceRequest reqst = Resources.LoadAsync<GameObject>("Prefabs/" + path);
			while(reqst.isDone == false) {
				if(onProgress != null) onProgress(reqst.progress);
				yield return 0;
			}
			asset = (reqst.asset as GameObject);
		}
		
		// onDone runs before the result is cached, so a callback that asks for the same path finds
		// no entry yet.
		if(onDone != null) onDone(asset);
		if(cached == true) _cache.Add (path, asset);
	}
}
