/*
 * Slides a notification banner down from above the screen, holds it, then slides it back up and
 * deactivates it. Subclasses call Show, which moves the view from local y 60 to y -24 over one
 * second and right away queues Hide with a five-second delay. Hide moves it back to y 60. iTween
 * calls OnHideStart and OnHideDone by name, so _onHide marks a hide in progress.
 */
using UnityEngine;

public abstract class BaseNotificationView : MonoBehaviour
{
    protected bool _onHide;

    private GameObject _topAnchor;

    private void Awake()
    {
        transform.parent = topAnchor.transform;
        transform.localPosition = new Vector3(0, 60, -140);
    }

    /// <summary>
    /// Created on first use under the name NotiTopAnchor, at the position Camera2D.FitPosition
    /// returns for (0, 240, 0). Each view holds its own anchor.
    /// </summary>
    private GameObject topAnchor
    {
        get
        {
            if (_topAnchor == null)
            {
                _topAnchor = new GameObject();
                _topAnchor.name = "NotiTopAnchor";
                _topAnchor.transform.localPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 240, 0));
            }
            return _topAnchor;
        }
    }

    protected void Show()
    {
        _onHide = false;
        float z = -140;
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 60, z);
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, -24, z),
            "time", 1,
            "easetype", iTween.EaseType.linear));
        Hide(5);
    }

    protected void Hide(float delay)
    {
        // Only a hide tween that has already started blocks this. Calls made before OnHideStart
        // fires each queue another tween.
        if (_onHide)
        {
            return;
        }

        float z = -130;
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, 60, z),
            "time", 1,
            "easetype", iTween.EaseType.linear,
            "delay", delay,
            "onstart", "OnHideStart",
            "oncomplete", "OnHideDone"));
    }

    /// <summary>
    /// Runs when the delayed tween actually begins, not when Hide is called.
    /// </summary>
    private void OnHideStart()
    {
        _onHide = true;
    }

    private void OnHideDone()
    {
        _onHide = false;
        gameObject.SetActive(false);
    }

    public bool isVisible
    {
        get
        {
            return gameObject.activeInHierarchy;
        }
    }

    /// <summary>
    /// Detaches the view before destroying the anchor object this view created.
    /// </summary>
    private void OnDestroy()
    {
        if (_topAnchor != null)
        {
            transform.parent = null;
            Destroy(_topAnchor);
        }
    }
}
