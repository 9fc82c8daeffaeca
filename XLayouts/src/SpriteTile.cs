using UnityEngine;

/// <summary>
/// Usage of fill, tile the sprite
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2D/SpriteTile")]
[RequireComponent (typeof(RectTileMesh))]
[RequireComponent (typeof(Rectangle))]
[RequireComponent(typeof(MeshRenderer))]
public class SpriteTile : BaseMonoBehaviour{
	
	private RectTileMesh _meshWrapper;
	
    [SerializeField]
    [HideInInspector]
    private TextureRegion _imageRegion;
	
    #region MonoBehaviour customization
    private void Awake(){
        // Rebuilds material, UVs and tile size from the serialized region on load. A null region
        // zeroes everything.
        Refresh();
    }
	
	private void OnEnable(){
		// Edit mode gets an extra refresh on enable so the scene view stays current.
		if(Application.isEditor){
			Refresh();	
		}
	}
    #endregion
	
	public Texture texture{
		get{
			return renderer.sharedMaterial.mainTexture;
		}
	}
	
	public RectTileMesh meshWrapper{
		get{
			if(_meshWrapper == null){
				_meshWrapper = GetComponent<RectTileMesh>();	
			}
			return _meshWrapper;
		}
	}
	
	public Shader shader{
		get{
			if(renderer.sharedMaterial == null){
				return null;	
			}
			return renderer.sharedMaterial.shader;
		}
	}
	
    public string ImageRegionKey {
        get { return _imageRegion == null ? null : _imageRegion.name; }
    }
		
	/// <summary>
	/// Sets the image of sprite from another with texrure region.
	/// </summary>
	public void SetImageRegion(TextureRegion region){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		// There is no existing shader to match, so the first material is used.
		if(imageRegion == null){
			SetImageRegion(region, 0);
			return;
		}
		// Keeps the current shader if the region has it. A negative index becomes 0 in the
		// overload.
		int shaderIndex = region.IndexOf(this.shader);
		SetImageRegion(region, shaderIndex);
	}
	
	/// <summary>
	/// Set the Image to null.
	/// </summary>
	public void SetImageRegionToNull(){
		
		_imageRegion = null;
		renderer.sharedMaterial = null;
		meshWrapper.SetUV(0, 0, 0, 0, false);
		meshWrapper.SetSize(0,0);
		rectangle.Size = Vector2.zero;
	}
	
	public void SetImageRegion(TextureRegion region, int materialIndex){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		
		// Accepts 0 to materialCount - 1. For example, with 3 materials, 5 becomes 0.
		if(materialIndex > region.materialCount - 1 || materialIndex < 0){
			//if out of range, set first material
			materialIndex = 0;
		}
		
		_imageRegion = region;
		renderer.sharedMaterial = region.GetMaterial(materialIndex);
		
		Rect frame = region.ratioFrame;
		meshWrapper.SetUV(frame.x, frame.y, frame.width, frame.height, region.isRotated);
		meshWrapper.SetSize(region.width, region.height);
		
		// Must run after SetSize, because it copies the mesh size.
		rectangle.Size = meshWrapper.Size;
	}
	
	/// <summary>
	/// Changes the shader with the given index.
	/// </summary>
	public void ChangeShaderTo(int index){
		if(imageRegion == null){
			return;	
		}
		// Not clamped, so the index must be valid for the current region.
		renderer.material = imageRegion.GetMaterial(index);
		
	}
	/// <summary>
	/// Changes the shader with the given name.
	/// </summary>
	/// <param name='shaderName'>
	/// Shader name.
	/// </param>
	public bool ChangeShaderTo(string shaderName){
		if(imageRegion == null){
			return false;	
		}
		Shader shader = Shader.Find(shaderName);
		if(shader == null){
			return false;	
		}
		int shaderIndex = imageRegion.IndexOf(shader);
		if(shaderIndex < 0){
			return false;
		}
		ChangeShaderTo(shaderIndex);
		return true;
	}
	
	/// <summary>
	/// Gets the avaliable shaders.
	/// </summary>
	/// <value>
	/// The shaders.
	/// </value>
	public Shader[] avaliableShaders{
		get{			
			// Returns null rather than an empty array when no region is set.
			if(_imageRegion == null){
				return null;	
			}
			Shader[] shaders = new Shader[_imageRegion.materialCount];
			for(int i=0; i<shaders.Length; i++){
				shaders[i] = _imageRegion.GetMaterial(i).shader;
			}
			return shaders;
		}
	}
	
    public TextureRegion imageRegion{
        get{return _imageRegion;}
    }
    
	/// <summary>
	/// Refresh the Sprite.
	/// </summary>
	public void Refresh(){
		SetImageRegion(imageRegion);
	}
	
	private void Enable(){
		Mesh mesh = meshWrapper.mesh;
	}
}
