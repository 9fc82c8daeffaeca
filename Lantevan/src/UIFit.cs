/*
 * Moves the object to Camera2D's fitted form of position on each enable. FitDeltaY gives that
 * fit's shift at y 240.
 */
using UnityEngine;

public class UIFit : MonoBehaviour
{
    public Vector3 position = Vector3.zero;

    void OnEnable()
    {
        transform.localPosition = Camera2D.instance.FitPosition(position);
    }

    public static float FitDeltaY
    {
        get
        {
            return Camera2D.instance.FitPosition(new Vector3(0, 240, 0)).y - 240;
        }
    }
}
