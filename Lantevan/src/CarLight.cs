/*
 * Turns a light sprite toward the main camera each frame and scales it by the angle between the
 * direction to the camera and the parent's forward direction.
 */
using UnityEngine;

public class CarLight : MonoBehaviour
{
    private Camera _mainCamera;
    private float _length;
    private float _ang;
    private float _lightScale = 1f;
    private Vector3 _originLightScale = Vector3.zero;
    void Start()
    {
        _mainCamera = Camera.main;
        _lightScale = 1;
        _originLightScale = transform.localScale;
    }

    void Update()
    {
        CalculateScale();
        transform.LookAt(_mainCamera.transform, Vector3.up);
        transform.localScale = 1.5f * _lightScale * _originLightScale;
    }

    void CalculateScale()
    {
        _ang = Vector3.Angle(_mainCamera.transform.position - transform.position, transform.parent.forward);
        if (_ang > 155)
        {
            _lightScale = 0;
            return;
        }
        // Scale falls linearly with the angle: 0 degrees gives 1 and 120 degrees gives 0.5. Beyond
        // 155 degrees the light is hidden at 0.
        _lightScale = (240 - _ang) / 240;
    }
}
