/*
 * Animates a garage car driving straight out along local z or driving in along a quarter-circle
 * arc, turning its wheels in step with the motion. isDriving becomes true when either move starts;
 * only DriveIn clears it, because the drive-out ends by destroying the object. The
 * CarAssemblyControl is fetched once and cached.
 */
using UnityEngine;

[RequireComponent(typeof(CarAssemblyControl))]
public class GarageCarDrive : MonoBehaviour
{
    private CarAssemblyControl _carControl;
    private CarAssemblyControl carControl
    {
        get
        {
            if (_carControl == null)
            {
                _carControl = GetComponent<CarAssemblyControl>();
            }
            return _carControl;
        }
    }

    public void DriveOut()
    {
        isDriving = true;
        carControl.TurnLight(false);
        _lastPosition = transform.localPosition;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 7), "time", 2,
             "islocal", true,
             "oncomplete", "OnDriveOutComplete",
             "onupdate", "OnDriveOutUpdate",
             "easetype", iTween.EaseType.easeOutQuad));
    }

    private Vector3 _lastPosition;
    private void OnDriveOutUpdate()
    {
        // Wheel turn equals the z change since the last update times 50, so forward motion turns
        // the wheels positively.
        carControl.RunWheels(-(_lastPosition.z - transform.localPosition.z) * 50);
        _lastPosition = transform.localPosition;
    }

    private void OnDriveOutComplete()
    {
        Destroy(this.gameObject);
    }

    public void DriveIn()
    {
        isDriving = true;
        // Starts at (-5.5, 0, -5.5) facing 90 degrees, the start of the arc.
        transform.localPosition = new Vector3(-5.5f, 0, -5.5f);
        transform.localRotation = Quaternion.Euler(0, 90, 0);
        carControl.TurnLight(false);

        iTween.ValueTo(gameObject, iTween.Hash("from", 90f, "to", 0, "time", 2,
            "onupdate", "OnDriveInUpdate",
            "oncomplete", "OnDriveInComplete",
            "easetype", iTween.EaseType.easeOutQuad));
    }

    public bool isDriving { get; private set; }

    private float _lastAngle = 90;

    private void OnDriveInUpdate(float angle)
    {
        transform.localRotation = Quaternion.Euler(0, angle, 0);

        // An arc of radius 5.5 centred at (-5.5, 0, 0): angle 90 gives (-5.5, 0, -5.5) and angle 0
        // gives (0, 0, 0).
        transform.localPosition = new Vector3(5.5f * Mathf.Cos(angle * Mathf.Deg2Rad) - 5.5f, 0,
            -5.5f * Mathf.Sin(angle * Mathf.Deg2Rad));
        // The angle falls, so the negated change turns the wheels forward; times 10 sets the turn
        // rate.
        carControl.RunWheels(-(angle - _lastAngle) * 10);
        _lastAngle = angle;
    }

    private void OnDriveInComplete()
    {
        GetComponent<CarAssemblyControl>().TurnLight(true);
        isDriving = false;
    }

}
