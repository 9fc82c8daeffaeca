/*
 * Turns lines of glyphs into a text mesh with one quad per character. Each UpdateMesh overload
 * measures the lines, offsets them for the chosen alignment and writes vertices and UVs line by
 * line into shared arrays through a helper. It then clears the mesh and assigns vertices, UVs,
 * colors and triangles in that order. One overload takes CharInfo with widths from TextFont; the
 * other takes Unity CharacterInfo with a width scale. The color, alpha and gradient setters
 * rewrite only the color array, sized from the mesh's current vertex count, so they match the
 * glyphs of the last update.
 */
using UnityEngine;
[ExecuteInEditMode]
[RequireComponent (typeof(MeshFilter))]
public class TextMeshWrapper : MonoBehaviour
{

	private Mesh _mesh;

	[SerializeField, HideInInspector]
	private bool _isColorGradual;
	public HorizontalAlign horizontalAlign;
	public VerticalAlign verticalAlign;
	[SerializeField, HideInInspector]
	private Vector2 _originalSize = new Vector2 (0.0f, 0.0f);
	[SerializeField, HideInInspector]
	private Color _color = Color.white;
	[HideInInspector]
	public Color gradientColorStart = Color.white;
	[HideInInspector]
	public Color gradientColorEnd = Color.white;

	/// <summary>
	/// mesh杩斿洖鍘熷Mesh,濡傛灉涓嶅瓨鍦ㄨ嚜鍔ㄨ祴鍊?
	/// </summary>
	/// <value>The mesh.</value>
	public Mesh mesh {
		get {
			if (_mesh == null) {
				MeshFilter filter = GetComponent<MeshFilter> ();
				// Adopts whatever mesh the filter already has; a new one is created and handed to
				// the filter only when there is none. Unlike the quad components, nothing is
				// replayed into it.
				_mesh = filter.sharedMesh;
				if (_mesh == null) {
					_mesh = new Mesh ();
					filter.mesh = _mesh;
				}
				// dynamic is read only here, on first access, so changing it later has no effect
				// on the held mesh.
				if (dynamic) {
					_mesh.MarkDynamic ();
				}
				if (_mesh.vertices == null) {
					_mesh.vertices = new Vector3[0];
				}
				if (_mesh.uv == null) {
					_mesh.uv = new Vector2[0];
				}
				if (_mesh.colors == null) {
					_mesh.colors = new Color[0];
				}
				if (_mesh.triangles == null) {
					_mesh.triangles = new int[0];
				}
			}
			return _mesh;
		}
	}

	public bool dynamic = true;

	public int lineHeight = 30;
	/// <summary>
	/// 鑾峰彇wrapper鐨勫昂瀵?
	/// </summary>
	/// <value>The size of the local.</value>
	public Vector2 LocalSize {
		get {
			return _originalSize;
		}
	}

	
	public void UpdateMesh (params CharInfo[][] chars)
	{
		Vector2 startPos = Vector2.zero;
		int charCount = 0;
		_originalSize.Set (0.0f, 0.0f);
		for (int j = 0; j<chars.Length; j++) {
			charCount += chars [j].Length;
			float w = TextFont.GetWidth (chars [j]);
			if (w > _originalSize.x) {
				_originalSize.x = w;
			}
		}
		// Height is line count times lineHeight, kept non-negative by Abs.
		_originalSize.y = Mathf.Abs (chars.Length * lineHeight);
		
		Vector3[] vertices = new Vector3[charCount * 4];
		Vector2[] uvs = new Vector2[charCount * 4];
		int lastIndex = 0;
		
		switch (verticalAlign) {
		case VerticalAlign.Top:
			break;
		case VerticalAlign.Middle:
			// Integer division: 3 lines of 25 give -75 / 2 = -37.
			startPos.y = -chars.Length * lineHeight / 2;
			break;
		case VerticalAlign.Bottom:
			startPos.y = -chars.Length * lineHeight;
			break;
		}
		for (int j = 0; j<chars.Length; j++) {
			switch (horizontalAlign) {
			case HorizontalAlign.Left:
				break;
			case HorizontalAlign.Middle:
				startPos.x = -TextFont.GetWidth (chars [j]) / 2f;
				break;
			case HorizontalAlign.Right:
				startPos.x = -TextFont.GetWidth (chars [j]);
				break;
			}
			// startPos is a struct passed by value, so the helper's per-glyph advance never
			// carries over; with Left alignment x stays 0 on every line. lastIndex*4 is where this
			// line's vertices start: after a line of 3 glyphs the next begins at vertex 12.
			UpdateCharInfoToArray (chars [j], startPos, vertices, uvs, lastIndex * 4);	
			lastIndex += chars [j].Length;
			// Each following line is placed lineHeight higher in y.
			startPos.y += lineHeight;
		}	
		int[] indexes = CreateIndices (charCount);
		// Clear comes first and triangles last, so triangles never refer to vertices missing from
		// the new arrays.
		mesh.Clear ();
		mesh.vertices = vertices;
		mesh.uv = uvs;
		if (_isColorGradual) {
			ApplyGradient ();	
		} else {
			mesh.colors = CreateColor (charCount, _color);
		}
		mesh.triangles = indexes;	
	}

	private int GetWidth (CharacterInfo[] chars,float widthScale = 1)
	{
		float width = 0;
		for (int i=0; i<chars.Length; i++) {
			width += chars [i].width*widthScale;
		}
		// The sum is truncated: three glyphs of width 7 at scale 1.5 give 31.5, returned as 31.
		return (int)width;
	}
	
	
	public void UpdateMesh (CharacterInfo[][] chars,float widthScale)
	{
		Vector2 startPos = Vector2.zero;
		int charCount = 0;
		_originalSize.Set (0.0f, 0.0f);
		for (int j = 0; j<chars.Length; j++) {
			charCount += chars [j].Length;
			float w = GetWidth (chars [j],widthScale);
			if (w > _originalSize.x) {
				_originalSize.x = w;
			}
		}
		_originalSize.y = Mathf.Abs (chars.Length * lineHeight);

		Vector3[] vertices = new Vector3[charCount * 4];
		Vector2[] uvs = new Vector2[charCount * 4];
		int lastIndex = 0;
		
		switch (verticalAlign) {
		case VerticalAlign.Top:
			break;
		case VerticalAlign.Middle:
			startPos.y = -chars.Length * lineHeight / 2;
			break;
		case VerticalAlign.Bottom:
			startPos.y = -chars.Length * lineHeight;
			break;
		}
		for (int j = 0; j<chars.Length; j++) {
			switch (horizontalAlign) {
			case HorizontalAlign.Left:
				break;
			case HorizontalAlign.Middle:
				// Integer division on the truncated width: 31 gives an offset of -15.
				startPos.x = -GetWidth (chars [j],widthScale) / 2;
				break;
			case HorizontalAlign.Right:
				startPos.x = -GetWidth (chars [j],widthScale);
				break;
			}
			UpdateNativeCharInfoToMesh (chars [j], startPos, vertices, uvs, lastIndex * 4,widthScale);	
			lastIndex += chars [j].Length;
			startPos.y += lineHeight;
		}	
		int[] indexes = CreateIndices (charCount);
		mesh.Clear ();
		mesh.vertices = vertices;
		mesh.uv = uvs;
		if (_isColorGradual) {
			ApplyGradient ();	
		} else {
			mesh.colors = CreateColor (charCount, _color);
		}
		mesh.triangles = indexes;	
	}
    
	private int[] CreateIndices (int size)
	{
		int[] indexes = new int[size * 6];
		for (int i=0; i<size; i++) {
			// Two triangles per glyph, 0-3-1 and 1-3-2 within its four vertices; glyph 2 uses
			// 8,11,9,9,11,10.
			indexes [6 * i] = 4 * i;
			indexes [6 * i + 1] = 4 * i + 3;
			indexes [6 * i + 2] = 4 * i + 1;
			indexes [6 * i + 3] = 4 * i + 1;
			indexes [6 * i + 4] = 4 * i + 3;
			indexes [6 * i + 5] = 4 * i + 2;
		}
		return indexes;		
	}

	private Color[] CreateColor (int size, Color color)
	{
		Color[] color4s = new Color[4 * size];
		for (int i=0; i<size; i++) {
			color4s [4 * i] = color;
			color4s [4 * i + 1] = color;
			color4s [4 * i + 2] = color;
			color4s [4 * i + 3] = color;
		}
		return color4s;
	}
    
	public Color[] CreateColorGradual (int size)
	{
		Color[] color4s = new Color[4 * size];
		for (int i=0; i<size; i++) {
			// Vertices 0 and 1 take the end color and 2 and 3 the start color; for CharInfo glyphs
			// these are the lower and upper edges.
			color4s [4 * i] = gradientColorEnd;
			color4s [4 * i + 1] = gradientColorEnd;
			color4s [4 * i + 2] = gradientColorStart;
			color4s [4 * i + 3] = gradientColorStart;
		}
		return color4s;
	}



	private void UpdateCharInfoToArray (CharInfo[] info, Vector2 startPos, Vector3[] vertices, Vector2[] uvs, int index)
	{
		for (int i=0; i<info.Length; i++) {
			
			Vector2 size = info [i].size;
			Rect uv = info [i].uv;
			
			float pxMin = startPos.x;
			float pxMax = startPos.x + size.x;
			// The quad hangs below startPos.y by the glyph's height and spans its width; UV y runs
			// from 1 - yMax to 1 - yMin.
			float pyMin = startPos.y - size.y;
			float pyMax = startPos.y;
			vertices [index + 4 * i] = new Vector3 (pxMin, pyMin, 0);
			vertices [index + 4 * i + 1] = new Vector3 (pxMax, pyMin, 0);
			vertices [index + 4 * i + 2] = new Vector3 (pxMax, pyMax, 0);
			vertices [index + 4 * i + 3] = new Vector3 (pxMin, pyMax, 0);
			float txMin = uv.xMin;
			float txMax = uv.xMax;
			float tyMin = 1 - uv.yMax;
			float tyMax = 1 - uv.yMin;
				 
			uvs [index + 4 * i] = new Vector2 (txMin, tyMin);
			uvs [index + 4 * i + 1] = new Vector2 (txMax, tyMin);
			uvs [index + 4 * i + 2] = new Vector2 (txMax, tyMax);
			uvs [index + 4 * i + 3] = new Vector2 (txMin, tyMax);
			startPos.x += size.x;
		}
	}

	public void UpdateNativeCharInfoToMesh (CharacterInfo[] info, Vector2 startPos, Vector3[] vertices, Vector2[] uvs, int index,float widthScale = 1)
	{
		for (int i = 0; i < info.Length; i++) {
			
			if (!info [i].flipped) {	
				Rect rect = info [i].vert;
				Rect uv = info [i].uv;
				// The two flips cancel: uv.y 0.2 with height 0.1 gives uv2.y 0.7, then tyMin = 1 -
				// 0.8 = 0.2 and tyMax = 0.3, the source range itself.
				Rect uv2 = new Rect (uv.x, 1 - uv.y - uv.height, uv.width, uv.height);

				float pxMin = startPos.x + rect.xMin;
				float pxMax = startPos.x + rect.xMax;
				// Vertices 0 and 1 take y from vert.yMax, vertices 2 and 3 from vert.yMin, each
				// added to the pen position.
				float pyMin = startPos.y + rect.yMax;
				float pyMax = startPos.y + rect.yMin;

				vertices [index + 4 * i] = new Vector3 (pxMin, pyMin, 0);
				vertices [index + 4 * i + 1] = new Vector3 (pxMax, pyMin, 0);
				vertices [index + 4 * i + 2] = new Vector3 (pxMax, pyMax, 0);
				vertices [index + 4 * i + 3] = new Vector3 (pxMin, pyMax, 0);
				float txMin = uv2.xMin;
				float txMax = uv2.xMax;
				float tyMin = 1 - uv2.yMax;
				float tyMax = 1 - uv2.yMin;

				uvs [index + 4 * i] = new Vector2 (txMin, tyMin);
				uvs [index + 4 * i + 1] = new Vector2 (txMax, tyMin);
				uvs [index + 4 * i + 2] = new Vector2 (txMax, tyMax);
				uvs [index + 4 * i + 3] = new Vector2 (txMin, tyMax);
                // The pen advances by the glyph's width times widthScale, not by the width of
                // vert.
                startPos.x += info[i].width * widthScale;
			} else {
				Rect rect = info [i].vert;
				Rect uv = info [i].uv;
				// uv2 gets a negated height, and the UV corners below are written one vertex along
				// from the other branch: vertex 1 gets what vertex 0 gets there, and vertex 0 gets
				// what vertex 3 gets.
				Rect uv2 = new Rect (uv.x, 1 - uv.y, uv.width, -uv.height);
      
				float pxMin = startPos.x + rect.xMin;
				float pxMax = startPos.x + rect.xMax;
				float pyMin = startPos.y + rect.yMax;
				float pyMax = startPos.y + rect.yMin;

				vertices [index + 4 * i] = new Vector3 (pxMin, pyMin, 0);
				vertices [index + 4 * i + 1] = new Vector3 (pxMax, pyMin, 0);
				vertices [index + 4 * i + 2] = new Vector3 (pxMax, pyMax, 0);
				vertices [index + 4 * i + 3] = new Vector3 (pxMin, pyMax, 0);
				float txMin = uv2.xMin;
				float txMax = uv2.xMax;
				float tyMin = 1 - uv2.yMax;
				float tyMax = 1 - uv2.yMin;
				
				uvs [index + 4 * i + 1] = new Vector2 (txMin, tyMin);
				uvs [index + 4 * i + 2] = new Vector2 (txMax, tyMin);
				uvs [index + 4 * i + 3] = new Vector2 (txMax, tyMax);				 
				uvs [index + 4 * i] = new Vector2 (txMin, tyMax);
                startPos.x += info[i].width * widthScale;
			}		 
		}
		
	}
	
	
	public void ApplyGradient()
	{
		// Sized from the vertex count already in the mesh, so it has to run after the vertices are
		// assigned.
		Color[] color4s = CreateColorGradual(mesh.vertexCount/4);
		mesh.colors = color4s;	
	}
	public bool isColorGradual {
		get {
			return _isColorGradual;
		}
		set {
			_isColorGradual = value;
			if (value) {
				ApplyGradient ();
			} else {
				Color = _color;
			}
		}
	}

	public float alpha {
		set {
			if (_isColorGradual) {
				// Only the gradient colors change; _color keeps its alpha for when the gradient is
				// turned off.
				gradientColorStart.a=value;
				gradientColorEnd.a=value;
				ApplyGradient();
			} else {
				Color = new Color(_color.r,_color.g,_color.b, value);
			}

		}
	}
	public Color Color {
		get {
			return _color;
		}
		set {
			_color = value;
			// With a gradient on, the color is only stored; setting isColorGradual to false writes
			// it back.
			if(_isColorGradual)return;
			mesh.colors = CreateColor (mesh.vertexCount/4, value);
		}
	}
	
	[ContextMenu ("Exclusive")]
	public void Exclusive ()
	{
		// Private copy so edits stop reaching a mesh shared with other objects; the name is
		// cleared as Instantiate adds a (Clone) suffix.
		_mesh = Instantiate (mesh) as Mesh;
		_mesh.name = string.Empty;
		GetComponent<MeshFilter> ().mesh = _mesh;
	}

	public enum HorizontalAlign
	{
		Left,
		Middle,
		Right
	}

	public enum VerticalAlign
	{
		Top,
		Middle,
		Bottom
	}
}
