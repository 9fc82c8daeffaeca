using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the shaders of the CarShaders bundle loaded: the materials inside each car's bundle
/// refer to them, so they must stay in memory while cars are built.
/// </summary>
public class CarShaderManager
{
	private static List<Shader> _shaders = new List<Shader>();

	public static void Bind(AssetBundle bundle)
	{
		_shaders.Clear();
		if (bundle == null)
		{
			return;
		}
		foreach (Object obj in bundle.LoadAll())
		{
			if (obj is Shader)
			{
				_shaders.Add((Shader)obj);
			}
		}
	}
}
