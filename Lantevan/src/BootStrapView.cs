using System;
using UnityEngine;

/// <summary>
/// The launch pedal: held down it revs the engine before the start; it shrinks away on the boot.
/// Down and Up are also called by code to press it for the player.
/// </summary>
public class BootStrapView : BaseMonoBehaviour
{
    public event Action delegateDown;
    public event Action delegateUp;

    private bool _isDown;

    void Awake()
    {
        touchableObject.SetDownEvent(Down);
        touchableObject.SetUpEvent(Up);
    }

    public void Down()
    {
        if (_isDown) return;
        _isDown = true;
        transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        if (delegateDown != null) delegateDown();
    }

    public void Up()
    {
        if (!_isDown) return;
        _isDown = false;
        transform.localScale = Vector3.one;
        if (delegateUp != null) delegateUp();
    }

    public void Disappear()
    {
        _isDown = false;
        touchableObject.isTouchAble = false;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 1), "islocal", true, "time", 0.3f,
            "oncomplete", "OnDisappeared"));
    }

    private void OnDisappeared()
    {
        gameObject.SetActive(false);
    }
}
