using UnityEngine;

/// <summary>
/// The finish camera: startTimeBeforeEndline seconds before the line, the camera leaves the car,
/// waits beside the track where the car will be then, and watches it pass.
/// </summary>
public class CameraTravelOnEnd : MonoBehaviour
{
    public const float startTimeBeforeEndline = 1.0f;

    public Vector3 sideOffset = new Vector3(3f, 1.2f, 0f);

    private Transform _target;

    public void Active(Transform target, float speed)
    {
        _target = target;
        enabled = true;
        transform.parent = null;
        transform.position = target.position + sideOffset + Vector3.forward * (speed * startTimeBeforeEndline);
        transform.LookAt(target);
    }

    void LateUpdate()
    {
        if (_target != null) transform.LookAt(_target);
    }
}
