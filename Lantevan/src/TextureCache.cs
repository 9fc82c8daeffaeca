/*
 * Loads textures asynchronously from Resources into a static dictionary keyed by path, so each
 * path is requested once per run. LoadAsync and LoadCommons run the routines as coroutines through
 * MainThreadRunner. RoutineLoadCommons yields each LoadAsync coroutine in turn, so the listed
 * textures load one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextureCache {
	static Dictionary<string, Texture> _caches = new Dictionary<string, Texture>();
	public static Coroutine LoadAsync(string path) {
		return MainThreadRunner.RunCoroutine(RoutineLoadAsync(path));
	}
	public static IEnumerator RoutineLoadAsync(string path) {
		// A path whose earlier load failed is also present, with a null value, so it is skipped
		// here and never retried.
		if(_caches.ContainsKey(path)) yield break;
		ResourceRequest req = Resources.LoadAsync<Texture>(path);
		yield return req;
		if(req.asset == null) {
			Debug.LogError("[Load Failed]" + path);
		} else {
			Debug.Log("[Load] " + path);
		}
		_caches.Add(path, req.asset as Texture);
	}

	public static Coroutine LoadCommons() {
		return MainThreadRunner.RunCoroutine(RoutineLoadCommons());
	}
	public static IEnumerator RoutineLoadCommons() {
		yield return LoadAsync("Drawable/UICommons/UICommons");
		yield return LoadAsync("Drawable/CommonDialog2/CommonDialogs2");
		yield return LoadAsync("Drawable/Avatars/Avatars/Avatars");
	 	yield return LoadAsync("Drawable/LeagueImage/LeagueImage");
	 	yield return LoadAsync("Drawable/CityMap/CityMap");
	 	yield return LoadAsync("Drawable/CityMap/CityMap_Alpha");
	 	yield return LoadAsync("Drawable/CityMap/CityMap_Light");
	 	yield return LoadAsync("Drawable/Garage/Garage");
	 	yield return LoadAsync("Drawable/Menu/Menu");
	 	yield return LoadAsync("Drawable/Shop/Shop");
		yield return LoadAsync("Drawable/Racing/Racing");
	}

}
