/*
 * Base for items held by a UIContainer. EnableClip and DisableClip broadcast clip messages to
 * every component in the item's hierarchy. Subclasses supply size, from which the world and local
 * bounds are built.
 */
using UnityEngine;

public abstract class UIContainerItem : BaseMonoBehaviour
{
    private float _offset;

    public void EnableClip(Rect rect)
    {
        gameObject.BroadcastMessage("EnableClipBoundsAndSetTo" , rect , SendMessageOptions.DontRequireReceiver);
    }
    
    public void DisableClip()
    {
        gameObject.BroadcastMessage("DisableClipBounds", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Gets the bounds of item.
    /// Item must have Rectangle to get the bounds.
    /// </summary>
    public Rect bounds
    {
        get
        {
            Vector3 worldPosition = transform.position;
            // Centred on the world position with size scaled by lossyScale: position (10, 5), size
            // (4, 2) and scale (2, 1) give a rect at (6, 4) of 8 by 2.
            Vector2 worldSize = new Vector2(size.x * transform.lossyScale.x , size.y * transform.lossyScale.y);
            return new Rect(worldPosition.x - worldSize.x / 2, worldPosition.y - worldSize.y / 2, worldSize.x, worldSize.y);
        }
    }

    /// <summary>
    /// Gets the local bounds.
    /// </summary>
    public Rect localBounds
    {
        get
        {
            Vector3 localPosition = transform.localPosition;
            Vector2 localSize = size;
            // Uses the unscaled size around localPosition, so no scale is applied here.
            return new Rect(localPosition.x - localSize.x / 2, localPosition.y - localSize.y / 2, localSize.x, localSize.y);
        }
    }

    public abstract Vector2 size { get;}

    public float offset {
        get {
            return _offset;
        }
        set {
            _offset = value;
        }
    }
}
