using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// The Sprite manages rendering image.
/// The Image is a TextureRegion.  It also has a flexible interface for change to other shaders.
/// </summary>
[ExecuteInEditMode]
[RequireComponent (typeof(RectMesh))]
[AddComponentMenu("2D/Sprite")]
[RequireComponent (typeof(Rectangle))]
[RequireComponent (typeof(MeshRenderer))]
public class Sprite : BaseMonoBehaviour{
    
	private RectMesh _meshWrapper;

    [HideInInspector]
    [SerializeField]
    private TextureRegion _imageRegion;
	
    #region MonoBehaviour customization
    private void Awake(){
        // Rebuilds material, UVs and size from the serialized region on load. With no region, this
        // clears the mesh and zeroes the rectangle size.
        Refresh();
    }
	
	private void OnEnable(){
		// Edit mode gets an extra refresh on enable, so the scene view matches the serialized
		// region.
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
	
	public RectMesh meshWrapper{
		get{
			if(_meshWrapper == null){
				_meshWrapper = GetComponent<RectMesh>();	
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
        get { 
            return _imageRegion == null ? null : _imageRegion.name; 
        }
    }
	
	/// <summary>
	/// Set the image of Sprite with another using TextureRegion.
	/// Sprite will hold that shader of the existed Image.
	/// </summary>
	public void SetImageRegion(TextureRegion region){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		
		// With no current region there is no shader to keep, so the first material is used.
		if(imageRegion == null){
			SetImageRegion(region, 0);
			return;
		}
		
		// Keeps the current shader if the new region has a material with it. A negative index (no
		// match) falls back to material 0 in the overload below.
		int shaderIndex = region.IndexOf(this.shader);
		
		SetImageRegion(region, shaderIndex);
	}
	
	/// <summary>
	/// Removes the Sprite's texture and resets the rectangle components. 
	/// </summary>
	public void SetImageRegionToNull(){
		_imageRegion = null;
		renderer.sharedMaterial = null;
		
		meshWrapper.SetUV(0, 0, 0, 0, false);
		meshWrapper.SetSize(0, 0);
		rectangle.Size = Vector2.zero;
		
	}

	/// <summary>
	/// Sets the image region.
	/// If the material index is out of range of the TextureRegion, Sprite will choose the first material.
	/// </summary>
	public void SetImageRegion(TextureRegion region, int materialIndex){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		
		// Valid indexes are 0 to materialCount - 1. For example, with 3 materials, 3 or -1 both
		// become 0.
		if(materialIndex > region.materialCount - 1 || materialIndex < 0){
			//if out of range, set first material
			materialIndex = 0;
		}
		
		_imageRegion = region;
		
		renderer.sharedMaterial = region.GetMaterial(materialIndex);
		
		Rect frame = region.ratioFrame;
		
		meshWrapper.SetUV(frame.x, frame.y, frame.width, frame.height, region.isRotated);
		meshWrapper.SetSize(region.width, region.height);
		
		// Must follow SetSize, because the rectangle copies the mesh size that was just set.
		rectangle.Size = meshWrapper.Size;
		
	}
	/// <summary>
	/// Changes the shader of the sprite with material of given index in the TextureRegion.
	/// </summary>
	public void ChangeShaderTo(int index){
		if(imageRegion == null){
			return;	
		}
		
		// The index is passed as is. Unlike SetImageRegion, it is not clamped, so it must be valid
		// for the region.
		renderer.material = imageRegion.GetMaterial(index);
		
	}
	/// <summary>
	/// Changes the shader to the shader to the material named by the given shaderName.
	/// </summary>
	/// <returns>
	/// True, if the shader changed successfully. False, if the sprite did not posses the shader.
	/// </returns>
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
	/// Gets the shaders that avaliable.
	/// The available shaders are got from the shaders of the Image(TextureRegion),
	/// and will change dynamicly.
	/// </summary>
	public Shader[] avaliableShaders{
		get{
			
			// Returns null, not an empty array, when there is no region.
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
	
	[ContextMenu("DebugPrint")]
	public void DebugPrint(){
	}
	
	/// <summary>
	/// Clone the sprite and its children exclusively
	/// </summary>
	public Sprite InstantiateDeep(){
		// Every RectMesh and TextMeshWrapper that the traversal finds in the copy is made
		// exclusive before the copy is returned.
		GameObject obj = Instantiate(this.gameObject) as GameObject;
		
		Utils.Traversal(obj.transform, (transform)=>{
		                
           RectMesh meshWrapper = transform.GetComponent<RectMesh>();
           
			if(meshWrapper != null){
				meshWrapper.Exclusive();
			}
			
			TextMeshWrapper textMeshWrapper = transform.GetComponent<TextMeshWrapper>();
			
			if(textMeshWrapper != null){
				textMeshWrapper.Exclusive();
			}
			
		}, true);
		
		return obj.GetComponent<Sprite>();
	}
	
    public static Sprite CreateSprite(TextureRegion image){
        // The object is named after the region, or "Sprite2D" when the region is null. A null
        // region leaves the sprite empty.
        GameObject obj = new GameObject(image != null ? image.name : "Sprite2D");
        
        Sprite sprite = obj.AddComponent<Sprite>();
        sprite.SetImageRegion(image);
        
        return sprite;
    }
}
