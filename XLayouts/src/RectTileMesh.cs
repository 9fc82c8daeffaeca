/*
 * Fills the MeshFilter's mesh with a grid of xCount by yCount quads, each with its own four
 * vertices, together spanning the stored size times the scale factor. Every tile repeats the same
 * UV rect. Colors are either one flat color or a blend of four Gradients evaluated at each tile
 * corner. The mesh getter builds or adopts the mesh once and replays the serialized state into it.
 * Changing a count clears the mesh and rebuilds vertices, UVs, colors and triangles in that order,
 * so every array matches the new tile count.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(MeshFilter))]
public class RectTileMesh : MonoBehaviour
{
	
	private Mesh _mesh;
	public bool hasUV;
	private float _zOffset;
	[SerializeField]
	private bool _uvRotated;
	 
	[SerializeField,HideInInspector]
	private bool _isColorGradual;
	/// <summary>
	/// Evaluated only by ApplyGradient: the first two at the corner's row fraction, the last two at
	/// its column fraction.
	/// </summary>
	[HideInInspector,SerializeField]
	private Gradient _gradientLeftUp;
	[HideInInspector,SerializeField]
	private Gradient _gradientRightUp;
	[SerializeField,HideInInspector]
	private Gradient _gradientBottomRight;
	[HideInInspector,SerializeField]
	private Gradient _gradientTopRight;
	[SerializeField]
	private int _xCount = 1;
	[SerializeField]
	private int _yCount = 1;
	[SerializeField,HideInInspector]
	private Vector2 _originalSize = new Vector2 (0.0f, 0.0f);
	[HideInInspector,SerializeField]
	private Rect _originalUV = new Rect (0.0f, 0.0f, 1.0f, 1.0f);
	 
	[HideInInspector,SerializeField]
	private Color _color = Color.white;
	[SerializeField,HideInInspector]
	private Vector2 _scaleFactor = Vector2.one;
	public Mesh mesh {
		get {
			if (_mesh == null) {
				MeshFilter filter = GetComponent<MeshFilter> ();
				if (filter.sharedMesh == null) {
					_mesh = new Mesh ();
				} else {
					_mesh = filter.sharedMesh;
				}
				// _mesh is set before this call, so the mesh property inside SetSize returns it
				// rather than re-entering this block.
				SetSize (_originalSize.x, _originalSize.y);
				if (isColorGradual) {
					ApplyGradient ();		
				} else {
					Color = _color;
				}
				if (hasUV) {
					SetUV (_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
				}	 
				SetTriangles ();
				filter.mesh = _mesh;
			}
			return _mesh;
		}
	}
   
	private void SetTriangles ()
	{
		int[] triangles = new int[xCount * yCount * 6];
		for (int i = 0; i < xCount * yCount; i++) {
			// Tile corners are 0 bottom-left, 1 bottom-right, 2 top-left, 3 top-right, so each
			// tile gets triangles 0-2-1 and 1-2-3; tile 1 uses 4,6,5,5,6,7.
			triangles [6 * i] = 4 * i;
			triangles [6 * i + 1] = 4 * i + 2;
			triangles [6 * i + 2] = 4 * i + 1;
			triangles [6 * i + 3] = 4 * i + 1;
			triangles [6 * i + 4] = 4 * i + 2;
			triangles [6 * i + 5] = 4 * i + 3;
		}
		mesh.triangles = triangles;
	}
	public Vector2 OrginalSize { get { return _originalSize; } }
	public Vector2 Size{get{return Vector2.Scale(_originalSize,_scaleFactor);}}
    public int xCount {
		get {
			return _xCount;
		}
		set {
			_xCount = value;
			// Clearing drops the old triangles before the arrays are resized. SetUV runs even when
			// hasUV was false, which turns it on, and Color = Color resizes the color array to the
			// new count.
			mesh.Clear ();
			SetSize (_originalSize.x, _originalSize.y);
			SetUV (_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
			if (isColorGradual) {
				ApplyGradient ();	
			} else {
				Color = Color;
			}
			SetTriangles ();
		}
	}
	public int yCount {
		get {
			return _yCount;
		}
		set {
			_yCount = value;
			mesh.Clear ();
			SetSize (_originalSize.x, _originalSize.y);
			SetUV (_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
			if (isColorGradual) {
				ApplyGradient ();	
			} else {
				Color = Color;
			}
			SetTriangles ();
		}
	}
	public void SetSize (float width, float height)
	{
		_originalSize.Set (width, height);
		width*=_scaleFactor.x;
  		height*=_scaleFactor.y;
		float w = width / 2.0f;
		float h = height / 2.0f;
		// Tiles run row by row from the bottom-left. Example: size 90x40 with 3x2 tiles gives
		// 30x20 cells, and tile 4 (column 1, row 1) starts at (-15, 0).
		float unitWidth = width / xCount;
		float unitHeight = height / yCount;
		// A zero count makes this array empty and the loop never runs, though the width division
		// gives infinity; a negative product throws OverflowException.
		Vector3[] vertices = new Vector3[xCount * yCount * 4];
		for (int i = 0; i < xCount * yCount; i++) {
			int xIndex = i % xCount;
			int yIndex = i / xCount;
			vertices [i * 4] = new Vector3 (-w + xIndex * unitWidth, -h + yIndex * unitHeight, _zOffset);
			vertices [i * 4 + 1] = new Vector3 (-w + xIndex * unitWidth + unitWidth, -h + yIndex * unitHeight, _zOffset);
			vertices [i * 4 + 2] = new Vector3 (-w + xIndex * unitWidth, -h + yIndex * unitHeight + unitHeight, _zOffset);
			vertices [i * 4 + 3] = new Vector3 (-w + xIndex * unitWidth + unitWidth, -h + yIndex * unitHeight + unitHeight, _zOffset);
		}
		mesh.vertices = vertices;
		mesh.RecalculateBounds ();
	}
	
	public void SetUV (float x, float y, float w, float h, bool uvRotated = false)
	{
		hasUV = true;
		_originalUV.Set (x, y, w, h);
		// Top-origin rect turned into bottom-origin UVs, as y becomes 1 - y - h.
		y = 1.0f - y - h;
		_uvRotated = uvRotated;
        
		if (uvRotated) {
			Vector2[] uvs = new Vector2[xCount * yCount * 4];
			for (int i = 0; i < xCount * yCount; i++) {
				// Rotated: in every tile, moving along x lowers v and moving along y raises u,
				// across the whole UV rect.
				uvs [i * 4] = new Vector2 (x, y + h);
				uvs [i * 4 + 1] = new Vector2 (x, y);
				uvs [i * 4 + 2] = new Vector2 (x + w, y + h);
				uvs [i * 4 + 3] = new Vector2 (x + w, y);
			}
			mesh.uv = uvs;
		} else {
			Vector2[] uvs = new Vector2[xCount * yCount * 4];
			for (int i = 0; i < xCount * yCount; i++) {
				uvs [i * 4] = new Vector2 (x, y);
				uvs [i * 4 + 1] = new Vector2 (x + w, y);
				uvs [i * 4 + 2] = new Vector2 (x, y + h);
				uvs [i * 4 + 3] = new Vector2 (x + w, y + h);
			}
			mesh.uv = uvs;
		}
	}

	public float zOffset {
		get {
			return _zOffset;
		}
		set {
			_zOffset = value;
			SetSize (_originalSize.x, _originalSize.y);
		}
	}

	public Vector2 ScaleFactor {
		get {
			return _scaleFactor;
		}
		set {
			_scaleFactor = value;
			SetSize(_originalSize.x, _originalSize.y);
		}
	}
	public float alpha {
		set {
			Color = new Color (_color.r, _color.g, _color.b, value);		
		}
	} 
	public Color Color {
		get {
			return _color;
		}
		set {
			_color = value;
			Color[] colors = new Color[xCount * yCount * 4];
			for (int i=0; i<xCount * yCount * 4; i++) {
				colors [i] = _color;		
			}
			mesh.colors = colors;
		}
	}
   
	public void ApplyGradient ()
	{
		Color[] colors = new Color[xCount * yCount * 4];
		for (int i = 0; i < xCount * yCount; i++) {
			int xIndex = i % xCount;
			int yIndex = i / xCount;
			// Edge fractions of this tile: with xCount 4, column 1 spans 0.25 to 0.5, and each
			// corner takes the start or end fraction of its own edge.
			float startXRate = (xIndex * 1.0f) / xCount;
			float endXRate = ((xIndex + 1) * 1.0f) / xCount;
			float startYRate = (yIndex * 1.0f) / yCount;
			float endYRate = ((yIndex + 1) * 1.0f) / yCount;
			// Each corner averages two lerps. One runs between the first two gradients, sampled at
			// the row fraction and mixed by the column fraction. The other runs between the last
			// two, sampled at the column fraction and mixed by the row fraction.
			colors [4 * i] = (Color.Lerp (_gradientLeftUp.Evaluate (startYRate), _gradientRightUp.Evaluate (startYRate), startXRate) + 
				Color.Lerp (_gradientBottomRight.Evaluate (startXRate), _gradientTopRight.Evaluate (startXRate), startYRate)) / 2;
			
			colors [4 * i + 1] = (Color.Lerp (_gradientLeftUp.Evaluate (startYRate), _gradientRightUp.Evaluate (startYRate), endXRate) + 
				Color.Lerp (_gradientBottomRight.Evaluate (endXRate), _gradientTopRight.Evaluate (endXRate), startYRate)) / 2;
			
			colors [4 * i + 2] = (Color.Lerp (_gradientLeftUp.Evaluate (endYRate), _gradientRightUp.Evaluate (endYRate), startXRate) + 
				Color.Lerp (_gradientBottomRight.Evaluate (startXRate), _gradientTopRight.Evaluate (startXRate), endYRate)) / 2;
			
			colors [4 * i + 3] = (Color.Lerp (_gradientLeftUp.Evaluate (endYRate), _gradientRightUp.Evaluate (endYRate), endXRate) + 
				Color.Lerp (_gradientBottomRight.Evaluate (endXRate), _gradientTopRight.Evaluate (endXRate), endYRate)) / 2;
		}
		mesh.colors = colors;		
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

	public Mesh SharedMesh { get { return _mesh; } }
	[ContextMenu ("UniqueMesh")]
	public void Exclusive ()
	{
		// Private copy so edits stop reaching a shared mesh; the name is cleared as Instantiate
		// adds a (Clone) suffix.
		_mesh = Instantiate (mesh) as Mesh;
		_mesh.name = string.Empty;
		GetComponent<MeshFilter> ().mesh = _mesh;
	}
	void Awake ()
	{
		// Reading mesh forces the lazy setup as soon as the component loads.
		Mesh tempMesh = mesh;
	}

}
