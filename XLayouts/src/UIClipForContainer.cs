/*
 * Turns a RectMesh into a mask shape that follows its Rectangle. EnsureInit, run from Awake or
 * called earlier by others, subscribes a handler that resizes the mesh whenever the Rectangle's
 * size changes and loads the Mask material from Resources. _hasInited keeps both to a single run.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(RectMesh))]
public class UIClipForContainer : BaseMonoBehaviour {

    private RectMesh _meshWrapper;

    private bool _hasInited = false;
    #region DarkBackground
    public static void BroadcastChangeShaderToZGreater(GameObject o){
        // Sends ChangeShaderTo with this shader name to every component on o and its children.
        // Components without that method are skipped.
        o.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    }
    #endregion

    #region MonoBehaviour customization
    private void Awake()
    {
        EnsureInit();
    }
    #endregion
    public void EnsureInit(){
        if (_hasInited == false)
        {
            
            rectangle.delegateOnSizeChange += delegate(Vector2 size)
            {
                meshWrapper.SetSize(size.x, size.y);
            };

            renderer.material = Resources.Load("Materials/Mask",typeof(Material)) as Material;

            _hasInited = true;
        }
    }

    public RectMesh meshWrapper
    {
        get
        {
            if (_meshWrapper == null)
            {
                _meshWrapper = GetComponent<RectMesh>();
            }
            return _meshWrapper;
        }
    }


}
