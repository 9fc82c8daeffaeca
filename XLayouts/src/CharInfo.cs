using System;
using UnityEngine;

/// <summary>
/// One glyph of a TextFont: its quad size (the width is also its advance) and its place on the font texture
/// (fractions, origin top-left).
/// </summary>
[Serializable]
public struct CharInfo
{
	public char character;
	public Vector2 size;
	public Rect uv;
}
