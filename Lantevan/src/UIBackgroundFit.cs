/*
 * Scales the object equally in x and y so its rectangle height matches the camera's full view
 * height plus 5 units. A zero height leaves the scale unchanged.
 */
using UnityEngine;

public class UIBackgroundFit : BaseMonoBehaviour
{
    void Start()
    {
        float scale;
        if(rectangle.Size.y > 0f)
        {
            scale = (Camera2D.instance.camera.orthographicSize * 2f + 5f) / rectangle.Size.y;
        }
        else
        {
            scale = 1f;
        }

        Vector3 localScale = transform.localScale;
        transform.localScale = new Vector3(localScale.x * scale, localScale.y * scale, localScale.z);
    }
}
