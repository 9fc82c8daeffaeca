using System;
using UnityEngine;

/// <summary>
/// A challenge event on the world map: title on the left or right, the opponents left and the
/// points on offer, an avatar, and a lock showing the level that opens it. Touching an open event
/// lights its ring and selects it.
/// </summary>
public class WorldChallengeEventView : BaseMonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _leftTitle;
    [SerializeField]
    private NativeTextSprite _rightTitle;
    [SerializeField]
    private NativeTextSprite _bar;
    [SerializeField]
    private NativeTextSprite _cup;
    [SerializeField]
    private NativeTextSprite _content;
    [SerializeField]
    private AvatarView _contentIcon;
    [SerializeField]
    private GameObject _lock;
    [SerializeField]
    private NativeTextSprite _lockTitle;
    [SerializeField]
    private GameObject _lightCircle;

    private bool _titleIsLeft;
    private bool _locked;
    private Action _onSelect;

    void Awake()
    {
        touchableObject.SetClickEvent(() =>
        {
            if (_locked) return;
            _lightCircle.SetActive(true);
            if (_onSelect != null) _onSelect();
        });
    }

    public bool titleIsLeft
    {
        set
        {
            _titleIsLeft = value;
            _leftTitle.gameObject.SetActive(value);
            _rightTitle.gameObject.SetActive(!value);
        }
    }

    public string title
    {
        set { (_titleIsLeft ? _leftTitle : _rightTitle).text = value; }
    }

    public int barView { set { _bar.text = value.ToString(); } }

    public int cupView { set { _cup.text = value.ToString(); } }

    public string contentText { set { _content.text = value; } }

    public AvatarView contentIcon { get { return _contentIcon; } }

    public bool locked
    {
        set
        {
            _locked = value;
            _lock.SetActive(value);
        }
    }

    public int lockTitle { set { _lockTitle.text = value.ToString(); } }

    public void SetSelectEvent(Action action)
    {
        _onSelect = action;
    }

    public void HideLightCricle()
    {
        _lightCircle.SetActive(false);
    }

    /// <summary>
    /// Pops the event in at localPosition after delaySeconds.
    /// </summary>
    public void Show(Vector3 localPosition, float delaySeconds)
    {
        gameObject.SetActive(true);
        transform.localPosition = localPosition;
        transform.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(gameObject, iTween.Hash("delay", delaySeconds, "scale", Vector3.one, "islocal", true, "time", 0.5f));
    }
}
