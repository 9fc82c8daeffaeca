/*
 * Builds and updates a nine-slice quad: a 4x4 grid of 16 vertices whose inner lines sit a fixed
 * border in from each edge, so the corners keep their size while the middle stretches. The mesh
 * getter creates or adopts the MeshFilter's mesh and fills vertices, colors, optional UVs and
 * triangles. SetSize writes positions and SetUV writes texture coordinates. Setters for border,
 * depth, scale and color store their value and then rebuild the part of the mesh they affect.
 * Awake touches the mesh so it is built on load, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
public class Rect9Mesh : MonoBehaviour {

	[HideInInspector]
	[SerializeField]
	private Vector2 _boarder = new Vector2(0.0f, 0.0f);

	public bool hasUV = false;

	
	[HideInInspector]
	[SerializeField]
	private Vector2 _originalSize = new Vector2(0.0f, 0.0f);

	[HideInInspector]
	[SerializeField]
	private Rect _originalUV = new Rect(0, 0, 1, 1);

	/// <summary>
	/// Not serialized, so it is 0 again after a reload.
	/// </summary>
	private float _zOffset = 0.0f;

	[SerializeField]
	private bool _uvRotated = false;

	[HideInInspector]
	[SerializeField]
	private Color _color = Color.white;

	[HideInInspector]
	[SerializeField]
	private Vector2 _scaleFactor = Vector2.one;

	public Vector2 boarder {
		get {
			return _boarder;
		} set {
			_boarder = value;
			// Both are rebuilt because the border moves the inner vertices and also changes their
			// UV shares. Calling SetUV here sets hasUV even if no UV was set before.
			SetSize(_originalSize.x, _originalSize.y);
			SetUV(_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
		}
	}

	private Mesh _mesh;
	public Mesh mesh {
		get {
			if(_mesh == null) {
				MeshFilter filter = GetComponent<MeshFilter>();

				if(filter.sharedMesh == null) {
					// _mesh is assigned before SetSize and Color run below, because they read the
					// mesh property again and would otherwise re-enter this setup.
					_mesh = new Mesh();
				} else {
					_mesh = filter.sharedMesh;
				}
				
				SetSize(_originalSize.x, _originalSize.y);
				Color = _color;

                if (hasUV)
				    SetUV(_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height, _uvRotated);
				
				// Vertex index is row*4+col, starting at the bottom-left. Each of the 9 cells is
				// split into two triangles, for example 0,4,1 and 1,4,5 for the bottom-left cell,
				// giving 18 triangles.
				_mesh.triangles = new int[]{
                    0, 4, 1,
                    1, 4, 5, 1, 5, 2, 2, 5, 6, 2, 6, 3, 3, 6, 7,
                    4, 8, 5,
                    5, 8, 9, 5, 9, 6, 6, 9, 10, 6, 10, 7, 7, 10, 11,
                    8, 12, 9,
                    9, 12, 13, 9, 13, 10, 10, 13, 14, 10, 14, 11, 11, 14, 15
                };
				filter.mesh = _mesh;
			}
			return _mesh;
		}
	}

	public Vector2 OrginalSize {
		get {
			return _originalSize;
		}
	}

    public Vector2 Size
    {
        get
        {
            // For example an original size of 100x50 with scale (2,1) gives 200x50.
            return Vector2.Scale(_originalSize, _scaleFactor);
        }
    }

	public void SetSize(float width, float height) {
		_originalSize.Set(width, height);

		// Only the outer size is scaled, not the border. With width 100, scale 2 and border 10,
		// the columns sit at -100, -90, 90 and 100.
		width *= _scaleFactor.x;
		height *= _scaleFactor.y;
		
		
		float halfw = width/2;
		float halfh = height/2;
		
		mesh.vertices = new Vector3[]{
			new Vector3(-halfw, -halfh, _zOffset),
			new Vector3(-halfw + _boarder.x, -halfh, _zOffset),
			new Vector3(halfw - _boarder.x, -halfh, _zOffset),
			new Vector3(halfw, -halfh, _zOffset),
			
			new Vector3(-halfw, -halfh + _boarder.y, _zOffset),
			new Vector3(-halfw + _boarder.x, -halfh + _boarder.y, _zOffset),
			new Vector3(halfw - _boarder.x, -halfh + _boarder.y, _zOffset),
			new Vector3(halfw, -halfh + _boarder.y, _zOffset),
			
			new Vector3(-halfw, halfh - _boarder.y, _zOffset),
			new Vector3(-halfw + _boarder.x, halfh - _boarder.y, _zOffset),
			new Vector3(halfw - _boarder.x, halfh - _boarder.y, _zOffset),
			new Vector3(halfw, halfh - _boarder.y, _zOffset),
			
			new Vector3(-halfw, halfh, _zOffset),
			new Vector3(-halfw + _boarder.x, halfh, _zOffset),
			new Vector3(halfw - _boarder.x, halfh, _zOffset),
			new Vector3(halfw, halfh, _zOffset)
			
			
		};

        
        mesh.RecalculateBounds();
	}
	
	//v = 1- (y + height)
	public void SetUV(float x, float y, float w, float h, bool uvRotated = false) {
        hasUV = true;

		_originalUV.Set(x, y, w, h);
		
		// Turns a top-origin y into Unity's bottom-origin v. For example y 0.2 with h 0.3 covers v
		// 0.5 to 0.8.
		y = 1- y -h;
		
		_uvRotated = uvRotated;		
		if(uvRotated == true) {
			// The region is read a quarter turn rotated. Mesh columns step down v from y+h and
			// mesh rows step along u, so the horizontal border is measured against h and the
			// vertical border against w.
			Vector2 baordUV = new Vector2 (BorderUV(_boarder.x, h, _originalSize.x), BorderUV(_boarder.y, w, _originalSize.y));
			mesh.uv = new Vector2[]{
				new Vector2(x, y + h),
				new Vector2(x, y + h - baordUV.x),
				new Vector2(x, y + baordUV.x),
				new Vector2(x, y),
				
				new Vector2(x + baordUV.y, y + h),
				new Vector2(x + baordUV.y, y + h - baordUV.x), 
				new Vector2(x + baordUV.y, y + baordUV.x),
				new Vector2(x + baordUV.y, y),
				
				new Vector2(x + w - baordUV.y, y + h),
				new Vector2(x + w - baordUV.y, y + h - baordUV.x), 
				new Vector2(x + w - baordUV.y, y + baordUV.x),
				new Vector2(x + w - baordUV.y, y),
				
				new Vector2(x + w, y + h),
				new Vector2(x + w, y + h - baordUV.x), 
				new Vector2(x + w, y + baordUV.x), 
				new Vector2(x + w, y),
			};
		} else {
			// Each border's UV share is the border's fraction of the size applied to the span. For
			// example a border of 10 on a size of 100 with w 0.5 gives 0.05.
			Vector2 baordUV = new Vector2 (BorderUV(_boarder.x, w, _originalSize.x), BorderUV(_boarder.y, h, _originalSize.y));
			mesh.uv = new Vector2[]{
				new Vector2(x, y),
				new Vector2(x + baordUV.x, y),
				new Vector2(x + w - baordUV.x, y),
				new Vector2(x + w, y), 
				
				new Vector2(x, y + baordUV.y),
				new Vector2(x + baordUV.x, y + baordUV.y), 
				new Vector2(x + w - baordUV.x, y + baordUV.y),
				new Vector2(x + w, y + baordUV.y),
				
				new Vector2(x, y + h - baordUV.y),
				new Vector2(x + baordUV.x, y + h - baordUV.y), 
				new Vector2(x + w - baordUV.x, y + h - baordUV.y),
				new Vector2(x + w, y + h - baordUV.y),
				
				new Vector2(x, y + h),
				new Vector2(x + baordUV.x, y + h), 
				new Vector2(x + w - baordUV.x, y + h), 
				new Vector2(x + w, y + h),
			};
		}
	}

	// The border's share of a UV span; none on a zero size (a cleared sprite), where it would be 0/0.
	static float BorderUV(float border, float span, float size) {
		return size == 0 ? 0 : border * span / size;
	}

	public float zOffset {
        get {
            return _zOffset;
        } set {
            _zOffset = value;
            SetSize(_originalSize.x, _originalSize.y);
        }
    }

    public Vector2 ScaleFactor {
        get {
            return _scaleFactor;
        } set {
            _scaleFactor = value;
            SetSize(_originalSize.x, _originalSize.y);
        }
    }

	public float alpha {
		set {
			// Keeps the RGB and rebuilds every vertex color through the Color setter.
			Color = new Color(_color.r, _color.g, _color.b, value);
		}
	}

	public Color Color {
		get {
			return _color;
		} set {
			_color = value;

			// One entry per vertex, matching the 16 vertices of the grid.
			mesh.colors = new Color[]{
				_color, _color, _color, _color, 
				_color, _color, _color, _color, 
				_color, _color, _color, _color, 
				_color, _color, _color, _color
			};
		}
	}

	public Mesh SharedMesh {
		get {
			// Returns the cached field without building it, so this is null until mesh has been
			// read.
			return _mesh;
		}
	}

	[ContextMenu("UniqueMesh")]
	public void Exclusive() {
		// Copies the mesh so later edits do not reach other objects sharing the old one, then
		// points the filter at the copy.
		_mesh = Instantiate(mesh) as Mesh;
		_mesh.name = string.Empty;
		GetComponent<MeshFilter>().mesh = _mesh;
	}

	void Awake()
	{
		Mesh m = mesh;
	}
}
