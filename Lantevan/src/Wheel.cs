using UnityEngine;

/// <summary>
/// Rolls a wheel mesh by the distance its car travels.
/// </summary>
public class Wheel : MonoBehaviour
{
    private float _radius;

    public void Init(float radius)
    {
        _radius = radius;
    }

    public void Rotate(float distance)
    {
        transform.Rotate(new Vector3(distance / _radius * 180f / Mathf.PI, 0, 0));
    }
}
