/*
 * Draws a flat rectangle through RectMesh, using a primitive material from Resources that zGreater
 * selects. SetSize updates the mesh and rectangle together, and Part forwards to the mesh, hiding
 * the renderer while the part has no area.
 */
using UnityEngine;

[RequireComponent(typeof(RectMesh), typeof(Rectangle), typeof(MeshRenderer))]
[AddComponentMenu("2D/RGBA_Rectangle")]
public class RGBARectangle : BaseMonoBehaviour
{
    private RectMesh _meshWrapper;

    public RectMesh meshWrapper
    {
        get
        {
            if (_meshWrapper == null)
                _meshWrapper = GetComponent<RectMesh>();
            return _meshWrapper;
        }
    }

    public bool zGreater = false;
    void Reset()
    {
        // Because Awake also calls this, the material is reloaded on every awake, replacing any
        // assigned one.
        renderer.material = Resources.Load(zGreater ? "Materials/PrimativeMaterialZGreater" : "Materials/PrimativeMaterial", typeof(Material)) as Material;
    }

    void Awake()
    {
        Reset();
    }

    public void SetSize(float x, float y)
    {
        meshWrapper.SetSize(x, y);
        rectangle.Size = new Vector2(x, y);
    }

    public Rect Part
    {
        get
        {
            return meshWrapper.Part;
        }
        set
        {
            // Equal values are skipped, so renderer state is touched only on change.
            if (Part == value)
                return;
            meshWrapper.Part = value;

            if (Part.width ==0f || Part.height ==0f)
                renderer.enabled = false;
            else if (!renderer.enabled)
                renderer.enabled = true;
        }
    }
}
