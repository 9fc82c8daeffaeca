/*
 * Keeps one quad in the MeshFilter's mesh, centred on the origin and sized by the stored size
 * times a scale factor. The quad is cut to a normalised part, takes UVs from a source rect, and
 * uses one flat color or a two-color gradient. The mesh getter builds or adopts the mesh once and
 * replays the serialized state into it; Awake triggers this on load, in the editor too. The scale,
 * zOffset and part setters rebuild from the stored originals, so they can be changed in any order.
 */
using UnityEngine;

[RequireComponent (typeof(MeshFilter))]
[ExecuteInEditMode]
public class RectMesh : MonoBehaviour
{
	private Mesh _mesh;
	[SerializeField, HideInInspector]
	private bool _isColorGradual;
	[HideInInspector, SerializeField]
	private GradientDirection _gradientDiraction;
	public  bool hasUV;
	private float _zOffset;
	[SerializeField]
	private bool _uvRotated;
	[SerializeField, HideInInspector]
	private Rect _part = new Rect (0, 0, 1.0f, 1.0f);
	[SerializeField, HideInInspector]
	private Vector2 _originalSize = new Vector2 (0.0f, 0.0f);
	[HideInInspector, SerializeField]
	private Rect _originalUV = new Rect (0.0f, 0.0f, 1.0f, 1.0f);
	[SerializeField, HideInInspector]
	private Color _color = Color.white;
	[HideInInspector]
	public Color gradientColorStart = Color.white;
	[HideInInspector]
	public Color gradientColorEnd = Color.white;
	[SerializeField, HideInInspector]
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
				// _mesh is already assigned here, so the mesh property used inside SetSize and the
				// other setters returns it instead of re-entering this block.
				SetSize (_originalSize.x, _originalSize.y);
				if (_isColorGradual) {
					ApplyGradient ();	
				} else {
					Color = _color;
				}
				if (hasUV) {
					SetUV (_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
				}
				// Corners are 0 bottom-left, 1 bottom-right, 2 top-right, 3 top-left, giving
				// triangles 0-3-1 and 1-3-2; they are set after the vertices exist.
				_mesh.triangles = new int[] { 0, 3, 1, 1, 3, 2 };
				filter.mesh = _mesh;
			}
			return _mesh;
		}
	
	}
   
	public Vector2 OrginalSize{get{return _originalSize;}}
	public Vector2 Size{get{return Vector2.Scale(_originalSize,_scaleFactor);}}
  
	public void SetSize (float width, float height)
	{
		_originalSize.Set (width, height);
		width *= _scaleFactor.x;
		height *= _scaleFactor.y;
		
		float w = width / 2.0f;
		float h = height / 2.0f;
        
		// Example: size 100x50, scale 1, part x from 0.5 to 1 gives x from 0 to 50, so a cut keeps
		// its place within the full rect instead of being re-centred.
		float pxMin = width * _part.xMin - w;
		float pxMax = width * _part.xMax - w;
		float pyMin = height * _part.yMin - h;
		float pyMax = height * _part.yMax - h;
         
		mesh.vertices = new Vector3[] { new Vector3 (pxMin, pyMin, _zOffset), new Vector3 (pxMax, pyMin, _zOffset), new Vector3 (pxMax, pyMax, _zOffset), new Vector3 (pxMin, pyMax, _zOffset) };
		mesh.RecalculateBounds ();
	}
	
	public void SetUV (float x, float y, float w, float h, bool uvRotated = false)
	{
		hasUV = true;
		_originalUV.Set (x, y, w, h);
		// Turns a top-origin rect into bottom-origin UVs: y 0 with height 0.25 becomes 0.75,
		// covering 0.75 to 1.
		y = 1.0f - y - h;
		_uvRotated = uvRotated;
		
		if (uvRotated) {
            
			// The part's y range maps onto u and its x range onto v reversed; moving right on the
			// quad lowers v, moving up raises u.
			float txMin = x + w * _part.yMin;
			float txMax = x + w * _part.yMax;
			float tyMin = y + h * (1 - _part.xMax);
			float tyMax = y + h * (1 - _part.xMin);
             
			mesh.uv = new Vector2[] { new Vector2 (txMin, tyMax), new Vector2 (txMin, tyMin), new Vector2 (txMax, tyMin), new Vector2 (txMax, tyMax) };
		} else {
			float txMin = x + w * _part.xMin;
			float txMax = x + w * _part.xMax;
			float tyMin = y + h * _part.yMin;
			float tyMax = y + h * _part.yMax;
            
			mesh.uv = new Vector2[] { new Vector2 (txMin, tyMin),	new Vector2 (txMax, tyMin), new Vector2 (txMax, tyMax),	new Vector2 (txMin, tyMax) };
		}
	}
    
	public float zOffset {
		get { return _zOffset;}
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
	
	public GradientDirection gradientDirection {
		get {
			return _gradientDiraction;
		}
		set {
			_gradientDiraction = value;
			ApplyGradient();
		}
	}
	
	public void ApplyGradient()
	{
		// Vertical puts the start color on the left corners 0 and 3 and the end color on the
		// right; any other value puts end on the bottom edge, start on top.
		if (_gradientDiraction == GradientDirection.Vertical)
		{
			mesh.colors = new Color[] {
					gradientColorStart, gradientColorEnd, gradientColorEnd, gradientColorStart
				};
		} else {
			mesh.colors = new Color[] {
					gradientColorEnd, gradientColorEnd ,gradientColorStart,gradientColorStart
				};
		}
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
			// With a gradient, only the two gradient colors get the new alpha; _color keeps its
			// old alpha.
			if (isColorGradual) {

                gradientColorStart.a = value;
                gradientColorEnd .a = value;
                ApplyGradient();
			} else {
				Color = new Color(_color.r,_color.g, _color.b, value);
			}
		}
	}
	public Color Color {
		get {
			return _color;
		}
		set {
			_color = value;
			// While a gradient is on, the color is only stored, to be written back when
			// isColorGradual is set to false.
			if(_isColorGradual)return;
		   
			mesh.colors = new Color[] {
            _color, _color	, _color, _color
			};

		}
	}

	public Rect Part {
		get { return _part; }  
		set {
            _part = Utils.Intersects(value, new Rect(0, 0, 1, 1));
			SetSize (_originalSize.x, _originalSize.y);
			if (mesh.uv != null) {
				SetUV (_originalUV.xMin, _originalUV.yMin, _originalUV.width, _originalUV.height, _uvRotated);
			}
		}
	}
	public Mesh SharedMesh { get { return _mesh; } }

	[ContextMenu ("UniqueMesh")]
	public void Exclusive ()
	{
		// Private copy so edits stop reaching a mesh shared with other objects; the name is
		// cleared as Instantiate adds a (Clone) suffix.
		_mesh = Instantiate (mesh) as Mesh;
		_mesh.name = string.Empty;
		GetComponent<MeshFilter> ().mesh = _mesh;
	}
    
	void Awake ()
	{
		Mesh tempMesh = mesh;
	}
}
