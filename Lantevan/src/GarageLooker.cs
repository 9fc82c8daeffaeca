/*
 * Orbits the garage camera around a target point. Screen drags passed to TransformByScreenMove
 * rotate the camera about the vertical axis through the target and move it up or down, and they
 * also set angular and vertical speeds. While auto is on, Update keeps applying those speeds, so
 * the camera keeps drifting while the speeds decay. Height is kept between the target's height and
 * MaxOfCameraHeight, and the field of view follows height. Page and touch events from the garage
 * controllers turn auto on or off and return the camera to its initial pose.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class GarageLooker : MonoBehaviour
{
    private const float ratio = 0.01f;

    public static float NormalCameraFOV = 70f;
    private Vector3 InitPosition = new Vector3(-3.6f, 2.47f, 3.17f);
    private Vector3 _targetPosition;
    private float _distanceToTarget;
    private float _speedY;
    private float _angleSpeedX;
    private float _horiDistanceOriginal;
    private bool _autoAnimation;

    private float MaxOfCameraHeight = 3.5f;

    private void Awake()
    {
        LockTarget(new Vector3(0f, 1f, 0f));
        GaragePageController.delegateOnPageChange += OnPageChange;
        GarageController.delegateOnAssemblySelected += OnAssemblyLook;
        GarageController.delegateOnScreenDown += OnScreenDown;
        GarageController.delegateOnScreenUp += OnScreenUp;
    }

    private void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= OnPageChange;
        GarageController.delegateOnAssemblySelected -= OnAssemblyLook;
        GarageController.delegateOnScreenDown -= OnScreenDown;
        GarageController.delegateOnScreenUp -= OnScreenUp;
    }

    public void LockTarget(Vector3 position)
    {
        _targetPosition = position;
        UpdateDistanceToTarget();
        // This is the horizontal distance from the target to the initial position, measured in the
        // x-z plane.
        _horiDistanceOriginal = Vector2.Distance(new Vector2(position.x, position.z),new Vector2(InitPosition.x,InitPosition.z));
        transform.localPosition = InitPosition;
        UpdateCameraFov();
        transform.LookAt(position);
        // On the Upgrade, Material and Entry pages the camera is placed but does not start
        // drifting.
        if (GaragePageController.currentPage == GaragePageController.PageType.Upgrade ||
            GaragePageController.currentPage == GaragePageController.PageType.Material || 
            GaragePageController.currentPage == GaragePageController.PageType.Entry)
            return;
        // The starting speeds make the camera drift downward while it orbits at 50 degrees per
        // second.
        auto = true;
        _speedY = -2.0f;
        _angleSpeedX = 50f;
    }

    public void FitCameraToNormalPosition()
    {
    }

    private void OnPageChange(GaragePageController.PageType from, GaragePageController.PageType to)
    {
        // The CameraTravel and Entry pages stop the drift.
        if (to == GaragePageController.PageType.CameraTravel || to == GaragePageController.PageType.Entry)
        {
            auto = false;
        }

        if (from ==  GaragePageController.PageType.Entry)
        {
            iTween.Stop(gameObject);
        }

        // Coming back from Upgrade or Material, or entering Entry, tweens the camera back to its
        // initial pose.
        if (from == GaragePageController.PageType.Upgrade ||
            from == GaragePageController.PageType.Material ||
            to == GaragePageController.PageType.Entry)
        {
            Reset();
        } 
        else if(from == GaragePageController.PageType.CameraTravel)
        {
            FitCameraToNormalPosition();
        }
    }
    private void OnScreenDown(TouchWrapper w)
    {
        if (GaragePageController.currentPage == GaragePageController.PageType.CameraTravel)
        {
            FitCameraToNormalPosition();
        }
        auto = false;
    }

    private void OnScreenUp(TouchWrapper w)
    {
        // On Entry, releasing the screen returns the camera to its initial pose; on other pages
        // the drift resumes with the speed left by the drag.
        if(GaragePageController.currentPage == GaragePageController.PageType.Entry)
        {
            Reset();
        }
        else
        {
            auto = true;
        }
    }

    private void OnAssemblyLook(CarAssembly assembly)
    {
        auto = false;
    }

    private void Reset()
    {
        // Stops the other looker component before tweening so that both do not move the camera at
        // once.
        GetComponent<GarageAssemblyLooker>().Stop();
        // The update callback turns the camera toward the target on each step of the move.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", InitPosition, "time", 1f, "onupdate", "OnMoveToDistanceOriginUpdate"));
        iTween.RotateTo(gameObject, iTween.Hash("islocal", true, "rotation", new Vector3(17.01f, 131.29f,0), "time", 1f));
        AudioController.Play("cameraMove");
    }
    private void MoveToDistanceOrigin()
    {
        Vector3 directionVector = transform.position - _targetPosition;
        float preferredHori = _horiDistanceOriginal;
        float horiOffset = preferredHori / new Vector2(directionVector.x, directionVector.z).magnitude;
        Vector3 targetPosition = new Vector3(directionVector.x * horiOffset, directionVector.y, horiOffset * directionVector.z) + _targetPosition; 

        MoveToPosition(targetPosition);
    }

    private void MoveToPosition(Vector3 targetPosition)
    {
        FixPositionSpace(ref targetPosition);
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", targetPosition, "time", 0.5f, "onupdate", "OnMoveToDistanceOriginUpdate"));
        UpdateDistanceToTarget();
    }

    private void OnMoveToDistanceOriginUpdate()
    {
        iTween.LookUpdate(gameObject, iTween.Hash("looktarget", _targetPosition,"time", 0.5f));
    }

    public float distanceToTarget
    {
        get { return _distanceToTarget; }
    }

    public void MakeFovTo(float fov)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", camera.fieldOfView, "to", fov, "time", 0.5f, "onupdate", "OnFovUpdate"));
    }

    private void OnFovUpdate(float fov)
    {
        camera.fieldOfView = fov;
    }

    public float CalculateFov(Vector3 position)
    {
        // The field of view rises linearly with height, from 50 at the target's height to
        // NormalCameraFOV at MaxOfCameraHeight; with target y 1 and max 3.5, a height of 2.25
        // gives 70 - 0.5 * 20 = 60.
        return  (NormalCameraFOV) - (1 - (position.y - _targetPosition.y) / (MaxOfCameraHeight - _targetPosition.y)) * 20;
    }

    public float CalculateFov()
    {
        return CalculateFov(transform.position);
    }

    public void UpdateCameraFov()
    {
        // Eases toward the height-based field of view instead of jumping to it.
        camera.fieldOfView = iTween.FloatUpdate(camera.fieldOfView, CalculateFov(), 2f);
    }

    private void UpdateDistanceToTarget()
    {
        _distanceToTarget = Vector3.Distance(transform.position, _targetPosition);
    }

    private bool CheckCameraSpace()
    {
        Vector3 tempPos = transform.position;
        // Returns false and changes nothing when the height is already inside the allowed band.
        if (FixPositionSpace(ref tempPos) == false)
            return false;
        transform.position = tempPos;
        // Hitting the floor or the ceiling reverses the vertical speed, capped at 3 in either
        // direction, so the drift bounces off the limit.
        _speedY = -_speedY;
        if (_speedY > 3)
            _speedY = 3;
        if (_speedY < -3)
            _speedY = -3;
        return true;
    }

    private bool FixPositionSpace(ref Vector3 position)
    {
        if (position.y < _targetPosition.y)
        {
            position.y = _targetPosition.y;
            return true;
        }
        else if (position.y > MaxOfCameraHeight)
        {
            position.y = MaxOfCameraHeight;
            return true;
        }
        return false;
    }

    private void Rotate(float angleX, float distanceY)
    {
        // Orbits first, then moves vertically in the camera's local space, then re-aims; if the
        // height was clamped, the field of view and aim are computed again for the corrected
        // position.
        transform.RotateAround(_targetPosition, Vector3.up, angleX);
        transform.Translate(0, distanceY, 0);
        UpdateCameraFov();
        transform.LookAt(_targetPosition);

        if (CheckCameraSpace())
        {
            UpdateCameraFov();
            transform.LookAt(_targetPosition);
            return ;
        }
    }

    public void TransformByScreenMove(Vector2 deltaMove)
    {
        // Turns a screen drag into an orbit angle using a chord of length dx*ratio on a circle of
        // radius distanceToTarget. dx 100 at distance 4 gives 2*asin(0.125) ≈ 14.4 degrees. A chord
        // longer than twice the distance is treated as a half turn.
        float angleX = 2 * Mathf.Asin(Mathf.Clamp(deltaMove.x / 2  * ratio / _distanceToTarget, -1f, 1f)) * 180 / Mathf.PI;
        float distanceY = -deltaMove.y * ratio;
        // Each speed is averaged with this frame's rate of movement, so the drag's recent velocity
        // remains as drift after release.
        _angleSpeedX = (_angleSpeedX  + angleX / Time.deltaTime) / 2;
        _speedY = (_speedY+ distanceY / Time.deltaTime) / 2;
        Rotate(angleX, distanceY);
    }

    public bool auto
    {
        get { return _autoAnimation; }
        set
        {
            _autoAnimation = value;
        }
    }

	void Update ()
    {
        UpdateDistanceToTarget();

        // The speeds shrink by 2 percent per frame while either exceeds 1, even when auto is off;
        // once both are at or below 1 they no longer decay here.
        if(Mathf.Abs(_angleSpeedX) > 1 || Mathf.Abs(_speedY) > 1)
        {
            _speedY *= 0.98f;
            _angleSpeedX *= 0.98f;
        }
        if(auto == false)
        {
            return ;
        }
        // Turns toward the target first; Rotate then orbits and aims again with LookAt.
        iTween.LookUpdate(gameObject, _targetPosition , 3);
        Rotate(_angleSpeedX * Time.deltaTime, _speedY * Time.deltaTime);
	}
}
