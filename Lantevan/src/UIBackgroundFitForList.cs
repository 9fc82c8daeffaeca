/*
 * Stretches a background vertically to the camera view height minus occupySizeY. It then applies
 * the same vertical factor to an optional scroll bar and list, laying the list out again
 * afterwards.
 */
using UnityEngine;

public class UIBackgroundFitForList : BaseMonoBehaviour
{
    public float occupySizeY;
    public UIPortraitListDefaultController list;
    public ScrollBarView scrollBar;
    public bool isBGSprite9 = false;

    void Start()
    {
        float scale;
        if(rectangle.Size.y > 0f)
        {
            // Example: orthographicSize 480, occupySizeY 160 and rectangle height 400 give (960 -
            // 160) / 400 = 2.
            scale = (Camera2D.instance.camera.orthographicSize * 2f - occupySizeY) / rectangle.Size.y;
        }
        else
        {
            scale = 1f;
        }

        // A nine-slice background is stretched through its mesh ScaleFactor rather than its
        // transform.
        if(isBGSprite9)
        {
            var rect = transform.GetComponent<Rect9Mesh>();
            var size = rect.ScaleFactor;
            rect.ScaleFactor = new Vector2(size.x, size.y * scale);
        }
        else
        {
            var localScale = transform.localScale;
            transform.localScale = new Vector3(localScale.x, localScale.y * scale, localScale.z);
        }

        if(scrollBar != null)
        {
            var scallBarLocalScale = scrollBar.transform.localScale;
            scrollBar.transform.localScale = new Vector3(scallBarLocalScale.x, scallBarLocalScale.y * scale, scallBarLocalScale.z);
        }

        if(list != null)
        {
            var size = list.rectangle.Size;
            list.rectangle.Size = new Vector2(size.x, size.y * scale);
            // Layout runs after the resize so the items are placed for the new height.
            list.list.Layout();
        }
    }
}
