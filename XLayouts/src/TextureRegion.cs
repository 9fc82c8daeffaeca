using UnityEngine;

/// <summary>
/// An image on an atlas: the part of the texture it covers and the materials (one per shader) that draw it.
/// </summary>
public class TextureRegion : ScriptableObject
{
	// Fractions of the atlas, origin top-left (RectMesh flips y).
	public Rect ratioFrame = new Rect (0, 0, 1, 1);
	// Packed turned by 90 degrees.
	public bool isRotated;
	// Display size in pixels, which becomes the mesh size.
	public float width;
	public float height;
	[SerializeField]
	private Material[] _materials = new Material[0];

	public int materialCount {
		get { return _materials.Length; }
	}

	/// <summary>
	/// A blank region (no art) has no material and gives null.
	/// </summary>
	public Material GetMaterial (int index)
	{
		return index < _materials.Length ? _materials [index] : null;
	}

	/// <summary>
	/// The index of the material drawn with the shader, or -1.
	/// </summary>
	public int IndexOf (Shader shader)
	{
		for (int i = 0; i < _materials.Length; i++) {
			if (_materials [i] != null && _materials [i].shader == shader)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Makes the region the whole texture (a shot, a download or a render target), with one material per shader.
	/// Without shaders it gets one material with the kit's vertex-colour shader, as Sprite needs material 0.
	/// </summary>
	public void Init (Texture texture, params Shader[] shaders)
	{
		if (shaders == null || shaders.Length == 0)
			shaders = new Shader[] { Shader.Find ("Lantevan2D/UnlitTransparentVertexColor") };
		ratioFrame = new Rect (0, 0, 1, 1);
		isRotated = false;
		width = texture.width;
		height = texture.height;
		_materials = new Material[shaders.Length];
		for (int i = 0; i < shaders.Length; i++) {
			_materials [i] = new Material (shaders [i]);
			_materials [i].mainTexture = texture;
		}
	}
}
