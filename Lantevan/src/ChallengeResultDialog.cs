/*
 * Shows a head-to-head race result: two user boxes, a win or lose icon, the money and glory
 * change, and a live "time ago" label. Callers fill it through write-only properties and hook the
 * close, share and replay buttons, each of which runs its callback and then hides the dialog.
 * StartTimeCount drives a coroutine that rewrites timePassed once a second from a fixed starting
 * offset. OnShow pops the panel in with iTween while fading the black mask in, and OnHide stops
 * the tween and deactivates the object.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChallengeResultDialog : IDialog
{
    /// <summary>
    /// The local player's box; isMeWin marks it as the winner or the loser.
    /// </summary>
    public ChallengeResultDialogUserBox me;
    /// <summary>
    /// The opponent's box, always given the opposite win state to me.
    /// </summary>
    public ChallengeResultDialogUserBox opp;
    [SerializeField]
    private GameObject _beatXMask;
    [SerializeField]
    private Sprite _iconWin;
    [SerializeField]
    private Sprite _iconLose;
    [SerializeField]
    private Sprite _closeBtn;
    [SerializeField]
    private Sprite _shareBtn;
    [SerializeField]
    private Sprite _replayBtn;

    [SerializeField]
    private NativeTextSprite _dollar;
    [SerializeField]
    private NativeTextSprite _glory;
    [SerializeField]
    private NativeTextSprite _timePassed;

    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;

    /// <summary>
    /// Backing value for timePassed, kept so the getter returns the last span shown.
    /// </summary>
    private TimeSpan _time;

    private void Awake()
    {
        // The dim mask gets a touch-down handler that returns true.
        _mask.touchableObject.SetDownEvent(() => true);
        // The elapsed-time label stays hidden until StartTimeCount turns it on.
        _timePassed.gameObject.SetActive(false);
    }

    public bool isMeWin
    {
        set
        {
            me.isWin = value;
            opp.isWin = !value;
            _iconWin.gameObject.SetActive(value);
            _iconLose.gameObject.SetActive(!value);
            if (value)
            {
                _beatXMask.transform.localPosition = new Vector3(178, 0, -10);
            }
            else
            {
                _beatXMask.transform.localPosition = new Vector3(-178, 0, -10);
            }
        }
    }

    public void SetCloseEvent(Action action)
    {
        // The caller's action runs before Hide, and a null action still closes the dialog. The
        // share and replay buttons below follow the same pattern.
        _closeBtn.touchableObject.SetClickEvent(() =>
            {
                if (action != null)
                {
                    action();
                }   
                Hide();
            });
    }

    public void SetShareEvent(Action action)
    {
        _shareBtn.touchableObject.SetClickEvent(() =>
            {
                if (action != null)
                {
                    action();
                }
                Hide();
            });
    }

    public void SetReplayEvent(Action action)
    {
        _replayBtn.touchableObject.SetClickEvent(() =>
            {
                if (action != null)
                {
                    action();
                }
                Hide();
            });
    }

    public int dollar
    {
        set
        {
            _dollar.text = value.ToString();
        }
    }

    public int glory
    {
        set
        {
            // Zero and negative values show red with no sign added, so 0 becomes "0" and -3
            // becomes "-3". Positive values show green with a plus, so 15 becomes "+15".
            if (value <= 0)
            {
                _glory.textMesh.Color = Color.red;
                _glory.text = value.ToString();
            }
            else
            {
                _glory.textMesh.Color = Color.green;
                _glory.text = "+" + value.ToString();
            }
        }
    }

    public TimeSpan timePassed
    {
        get { return _time; }
        // Shows only the two largest units present. For example, 1 day 3 hours gives "1d 3h ago",
        // 2 minutes 5 seconds gives "2m 5s ago", and 45 seconds gives "45s ago". A negative span
        // has no positive unit, so it falls through to the seconds branch.
        set
        {
            _time = value;
            if (value.Days > 0)
            {
                _timePassed.text = value.Days + "d " + value.Hours + "h ago";
            }
            else if (value.Hours > 0)
            {
                _timePassed.text = value.Hours + "h " + value.Minutes + "m ago";
            }
            else if (value.Minutes > 0)
            {
                _timePassed.text = value.Minutes + "m " + value.Seconds + "s ago";
            }
            else
            {
                _timePassed.text = value.Seconds + "s ago";
            }
        }
    }

    public void StartTimeCount(TimeSpan passedTime)
    {
        _timePassed.gameObject.SetActive(true);
        // Stops any earlier counter first so that only one coroutine writes the label.
        StopAllCoroutines();
        StartCoroutine(RoutineTimeCount(passedTime));
    }

    /// <summary>
    /// Each tick recomputes the total as the given offset plus the wall-clock time since start,
    /// rather than adding one second per loop. This keeps frame-timing jitter in WaitForSeconds
    /// from building up. The loop never ends on its own and runs until StopAllCoroutines or
    /// deactivation.
    /// </summary>
    private IEnumerator RoutineTimeCount(TimeSpan passedTime)
    {
        DateTime startTime = DateTime.Now;
        TimeSpan totalPassedTime = passedTime;
        while (true)
        {
            timePassed = totalPassedTime;
            yield return new WaitForSeconds(1f);
            totalPassedTime = passedTime.Add(DateTime.Now - startTime);
        }
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        // Stops a pop-in still running from an earlier show before resetting the scale.
        iTween.Stop(_dialog);
        
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by name with each value from 0 to 0.7, so renaming that method
        // silently stops the mask fade.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }
    
    protected override void OnHide()
    {
        iTween.Stop(_dialog);

        gameObject.SetActive(false);
    }
    
    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    public bool isReplayBtnTouchable
    {
        // Turning touch off also swaps the replay button to the grey-scale shader, so the look
        // matches whether it can be pressed.
        set
        {
            _replayBtn.touchableObject.isTouchAble = value;
            if (value)
            {
                _replayBtn.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
            else
            {
                _replayBtn.ChangeShaderTo("DragRacing/GreyScale");
            }
        }
    }
}

/// <summary>
/// One player's panel in the result dialog: a spawned avatar, name, car logo and type, and race
/// time.
/// </summary>
public class ChallengeResultDialogUserBox : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabAvatarView;
    private AvatarView _avatar;
    [SerializeField]
    private GameObject _avatarBar;
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private BrandLogoView _carLogo;
    [SerializeField]
    private NativeTextSprite _carType;
    [SerializeField]
    private NativeTextSprite _time;

    private void Awake()
    {
        // The avatar is spawned from the prefab under the avatar bar at three-quarter scale, so
        // the avatar property is only usable after Awake.
        _avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
        _avatar.transform.parent = _avatarBar.transform;
        _avatar.transform.localScale = new Vector3(0.75f, 0.75f, 1);
        _avatar.transform.localPosition = new Vector3(-178, 0, -1);
        _avatar.clip = false;
        _avatar.hasFrame = true;
    }

    public AvatarView avatar
    {
        get { return _avatar; }
    }

    /// <summary>
    /// Hides Object.name; setting it changes only the label, clipped to a width of 125.
    /// </summary>
    new public string name
    {
        set { _name.SetClipTextWithLimitWidth(value, 125); }
    }

    public BrandLogoView carLogo
    {
        get { return _carLogo; }
    }

    public string carType
    {
        set { _carType.text = value; }
    }

    public float time
    {
        // Shows three decimals, for example 9.8765 becomes "9.877 s".
        set { _time.text = value.ToString("F3") + " s"; }
    }

    public bool isWin
    {
        set
        {
            // The losing side's avatar sprite switches to the grey-scale shader and is flagged
            // grey; the winner's goes back to the normal shader.
            if (value)
            {
                _avatar.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _avatar.isGray = false;
            }
            else
            {
                _avatar.sprite.ChangeShaderTo("DragRacing/GreyScale");
                _avatar.isGray = true;
            }
            
        }
    }
}
