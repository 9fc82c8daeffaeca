/*
 * Find prefers Shaders cached by name from the AssetBundle passed to Bind, and falls back to
 * Shader.Find for other names or before Bind.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderAssetManager
{
	private static Dictionary<string, Shader> _shaderDic;

	public static void Bind(AssetBundle bundle)
	{
		_shaderDic = new Dictionary<string, Shader>();
		var arr = bundle.LoadAll();
		foreach (var obj in arr)
		{
			if (obj is Shader)
			{
				Shader s = (Shader)obj;
				// Add throws on a duplicate shader name, which ends Bind.
				_shaderDic.Add (s.name, s);
			}
		}
	}

	public static Shader Find(string name)
	{
		if (_shaderDic != null && _shaderDic.ContainsKey (name))
		{
			Debug.LogError("Find shader in assets:" + name);
			return _shaderDic[name];
		}
		else
		{
			return Shader.Find(name);
		}
	}
}
