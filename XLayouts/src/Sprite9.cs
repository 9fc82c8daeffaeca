/*
 * Shows a TextureRegion on a Rect9Mesh and keeps the MeshRenderer's shared material, the mesh's
 * size and UV frame, and the Rectangle's size in step with it. Every image change ends in the
 * two-argument SetImageRegion, which either applies a region or, for null, zeroes everything
 * through SetImageRegionToNull. Awake, and OnEnable in the editor, call Refresh to re-apply the
 * serialized _imageRegion.
 */
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// The sprite that use planar seperated texture.  
/// </summary>
[ExecuteInEditMode]
[RequireComponent (typeof(Rect9Mesh))]
[AddComponentMenu("2D/Sprite9")]
[RequireComponent (typeof(Rectangle))]
[RequireComponent (typeof(MeshRenderer))]
public class Sprite9 : BaseMonoBehaviour{
    
	private Rect9Mesh _meshWrapper;
	
    [SerializeField]
    [HideInInspector]
    private TextureRegion _imageRegion;
	
    #region MonoBehaviour customization
    private void Awake(){
        Refresh();
    }
	
	private void OnEnable(){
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
	
	public Rect9Mesh meshWrapper{
		get{
			if(_meshWrapper == null){
				_meshWrapper = GetComponent<Rect9Mesh>();	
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
	/// Sets the image region of this mesh from another.
	/// </summary>
	public void SetImageRegion(TextureRegion region){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		
		if(imageRegion == null){
			SetImageRegion(region, 0);
			return;
		}
		
		// A region is already shown, so the current shader is looked up in the new region to keep
		// it. If the shader is absent, the negative index is reset to material 0 by the overload
		// below. For a first region the shader is ignored and material 0 is used.
		int shaderIndex = region.IndexOf(this.shader);
		
		SetImageRegion(region, shaderIndex);
	}
	
	/// <summary>
	/// Sets the image region to null.
	/// Reset the mesh.
	/// </summary>
	public void SetImageRegionToNull(){
		_imageRegion = null;
		renderer.sharedMaterial = null;
		
		meshWrapper.SetSize(0, 0);
		meshWrapper.SetUV(0, 0, 0, 0, false);
		
		rectangle.Size = Vector2.zero;
	}

	public void SetImageRegion(TextureRegion region, int materialIndex){
		if(region == null){
			SetImageRegionToNull();
			return;
		}
		
		// Any index outside 0..materialCount-1 falls back to 0: with 3 materials, 3 or -1 both
		// become 0.
		if(materialIndex > region.materialCount - 1 || materialIndex < 0){
			//if out of range, set first material
			materialIndex = 0;
		}
		
		_imageRegion = region;
		
		renderer.sharedMaterial = region.GetMaterial(materialIndex);
		
		Rect frame = region.ratioFrame;
		meshWrapper.SetSize(region.width, region.height);
		meshWrapper.SetUV(frame.x, frame.y, frame.width, frame.height, region.isRotated);
		
		// The Rectangle takes its size from the mesh after SetSize, so layout sees the size of the
		// drawn mesh.
		rectangle.Size = meshWrapper.Size;
	}
	
	/// <summary>
	/// Changes the shader with the given index.
	/// </summary>
	public void ChangeShaderTo(int index){
		if(imageRegion == null){
			return;	
		}
		
		renderer.material = imageRegion.GetMaterial(index);
		
	}
	/// <summary>
	/// Changes the shader with the given name.
	/// </summary>
	/// <param name='shaderName'>
	/// Shader name.
	/// </param>
	public bool ChangeShaderTo(string shaderName){
		// Returns false when no region is set, no shader has that name, or the region has no
		// material using it.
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
			
			if(_imageRegion == null){
				return null;	
			}
			
			Shader[] shaders = new Shader[_imageRegion.materialCount];
			
			// Entry i is the shader of material i, so an index into this array can be passed to
			// ChangeShaderTo(int). Null, not an empty array, comes back when no region is set.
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
	/// Do this when some parameters changed.
	/// </summary>
	public void Refresh(){
		// Goes through the one-argument overload, so the current shader is kept where the region
		// has it. With no region this resets size and UV to zero.
		SetImageRegion(imageRegion);
	}
	
	private void Enable(){
		Mesh mesh = meshWrapper.mesh;
	}
	
	[ContextMenu("DebugPrint")]
	public void DebugPrint(){
	}
	
	public Sprite9 InstantiateDeep(){
		GameObject obj = Instantiate(this.gameObject) as GameObject;
		
		// Walks the clone's hierarchy and calls Exclusive on each Rect9Mesh and TextMeshWrapper
		// found.
		Utils.Traversal(obj.transform, (transform)=>{
		                
			Rect9Mesh meshWrapper = transform.GetComponent<Rect9Mesh>();
           
			if(meshWrapper != null){
				meshWrapper.Exclusive();
			}
			
			TextMeshWrapper textMeshWrapper = transform.GetComponent<TextMeshWrapper>();
			
			if(textMeshWrapper != null){
				textMeshWrapper.Exclusive();
			}
			
		}, true);
		
		return obj.GetComponent<Sprite9>();
	}
	
    public static Sprite9 CreateSprite(TextureRegion image){
        // The GameObject is named after the region, or "Sprite92D" for null. Adding Sprite9 also
        // adds the components its RequireComponent attributes list before the image is applied.
        GameObject obj = new GameObject(image != null ? image.name : "Sprite92D");
        
        Sprite9 sprite = obj.AddComponent<Sprite9>();
        sprite.SetImageRegion(image);
        
        return sprite;
    }
}
