/*
 * Works like the list background fit, but takes the factor from a separate background sprite's
 * rectangle while scaling this object's transform.
 */
using UnityEngine;

public class UIBackgroundFitWithAnchor : MonoBehaviour
{
    public float occupySizeY;
    public Sprite background;
    public UIPortraitListDefaultController list;
    public ScrollBarView scrollBar;

    void Start()
    {
        float scale;
        // background must be assigned before Start, since it is read without a null check.
        if(background.rectangle.Size.y > 0f)
        {
            scale = (Camera2D.instance.camera.orthographicSize * 2f - occupySizeY) / background.rectangle.Size.y;
        }
        else
        {
            scale = 1f;
        }

        var localScale = transform.localScale;
        // Only y is scaled, so the width stays as authored.
        transform.localScale = new Vector3(localScale.x, localScale.y * scale, localScale.z);

        if(scrollBar != null)
        {
            var scallBarLocalScale = scrollBar.transform.localScale;
            scrollBar.transform.localScale = new Vector3(scallBarLocalScale.x, scallBarLocalScale.y * scale, scallBarLocalScale.z);
        }

        if(list != null)
        {
            var size = list.rectangle.Size;
            list.rectangle.Size = new Vector2(size.x, size.y * scale);
            list.list.Layout();
        }
    }
}
