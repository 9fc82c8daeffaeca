using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bitmap font asset for TextSprite: its glyphs and the materials (one per shader) that draw its texture.
/// </summary>
public class TextFont : ScriptableObject
{
	public Material[] materials = new Material[0];
	[SerializeField]
	private CharInfo[] _chars = new CharInfo[0];
	private Dictionary<char, CharInfo> _byChar;

	/// <summary>
	/// The index of the material drawn with the shader, or -1.
	/// </summary>
	public int IndexOf (Shader shader)
	{
		for (int i = 0; i < materials.Length; i++) {
			if (materials [i] != null && materials [i].shader == shader)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// The glyphs of the text in order; a character the font lacks is left out.
	/// </summary>
	public CharInfo[] GetCharInfos (string text)
	{
		if (_byChar == null) {
			_byChar = new Dictionary<char, CharInfo> ();
			foreach (CharInfo info in _chars)
				_byChar [info.character] = info;
		}
		List<CharInfo> infos = new List<CharInfo> (text.Length);
		foreach (char c in text) {
			CharInfo info;
			if (_byChar.TryGetValue (c, out info))
				infos.Add (info);
		}
		return infos.ToArray ();
	}

	/// <summary>
	/// The width of a line: the sum of the advances.
	/// </summary>
	public static float GetWidth (CharInfo[] chars)
	{
		float width = 0;
		foreach (CharInfo info in chars)
			width += info.size.x;
		return width;
	}
}
