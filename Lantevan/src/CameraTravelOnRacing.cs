using UnityEngine;

/// <summary>
/// The chase camera during the race: on Go it drops in behind the player's car and looks ahead
/// of it, turning towards the opponent's lane when one is bound.
/// </summary>
public class CameraTravelOnRacing : MonoBehaviour
{
    public Vector3 chaseOffset = new Vector3(0f, 1.6f, -5.5f);
    public float moveTime = 1f;
    public float lookAhead = 10f;

    private Transform _target;
    private Transform _opp;
    private bool _isChasing;

    public void BindTarget(Transform target)
    {
        _target = target;
    }

    public void BindOpp(Transform opp)
    {
        _opp = opp;
    }

    public void Go()
    {
        _isChasing = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", chaseOffset, "islocal", true, "time", moveTime));
    }

    void LateUpdate()
    {
        if (!_isChasing || _target == null) return;
        Vector3 look = _target.position + Vector3.forward * lookAhead;
        if (_opp != null) look.x = (_target.position.x + _opp.position.x) / 2;
        transform.LookAt(look);
    }
}
