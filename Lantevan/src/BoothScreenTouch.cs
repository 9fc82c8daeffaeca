using UnityEngine;

/// <summary>
/// Touches on the booth's 3-D view: a drag turns the camera round the car (while the booth allows
/// it), a tap shows or hides the booth UI unless isUINotify is off (the tutorial turns it off).
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class BoothScreenTouch : BaseMonoBehaviour
{
    public static bool isUINotify = true;

    public GarageLooker _looker;
    private bool _moved;

    void Awake()
    {
        touchableObject.SetDownEvent(delegate(TouchWrapper w) { _moved = false; });
        touchableObject.SetMoveEvent(delegate(TouchWrapper w) { OnMove(w); });
        touchableObject.SetUpEvent(delegate(TouchWrapper w) { OnUp(); });
    }

    void OnMove(TouchWrapper w)
    {
        // Past about 4.5 pixels from the down point the touch is a drag, as in the garage.
        if ((w.position - w.downPosition).sqrMagnitude > 20) _moved = true;
        if (BoothController.isScreenTouchable) _looker.TransformByScreenMove(w.deltaPosition);
    }

    void OnUp()
    {
        if (!_moved && isUINotify) BoothController.SetUIVisible(!BoothController.isUIVisible);
    }
}
