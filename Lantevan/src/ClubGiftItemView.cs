/*
 * One row of the club gift list, showing a background variant, a gift icon and name chosen by
 * type, and a countdown. StartTimeCount only records an absolute target time and a callback. The
 * countdown actually starts in OnEnable, which either fires the callback at once if the target has
 * passed or runs a coroutine that refreshes the label once a second. isExpired swaps the timer and
 * claim button for the expired label and delete button. _isDown records a press on either button
 * so NotifyTouchUp can forward the release to them.
 */
using System;
using System.Collections;
using UnityEngine;

public class ClubGiftItemView : UIContainerItem
{
    /// <summary>
    /// The enum order matters: each value indexes TextureGiftIcons and builds the string key
    /// "GiftType1" to "GiftType6".
    /// </summary>
    public enum GiftType
    {
        Basic,
        Standard,
        Large,
        XL,
        Rare,
        Premium
    }

    [SerializeField]
    private TextureRegion TextureBG1;
    [SerializeField]
    private TextureRegion TextureBG2;
    [SerializeField]
    private Sprite _bg;
    [SerializeField]
    private TextureRegion[] TextureGiftIcons;
    [SerializeField]
    private Sprite _giftIcon;
    [SerializeField]
    private NativeTextSprite _giftName;
    [SerializeField]
    private NativeTextSprite _time;
    [SerializeField]
    private NativeTextSprite _expired;
    [SerializeField]
    private CommonButton _claimBtn;
    [SerializeField]
    private CommonButton _deleteBtn;

    private GiftType _giftType;
    private DateTime _targetTime;
    private Action _onDone;

    private TimeSpan _timeRemain;

    /// <summary>
    /// True between a down and an up on either button, and read by NotifyTouchUp.
    /// </summary>
    private bool _isDown;

    private void Awake()
    {
        _claimBtn.delegateOnDown += delegate
            {
                _isDown = true;
            };
        _claimBtn.delegateOnUp += delegate
            {
                _isDown = false;
            };
        _deleteBtn.delegateOnDown += delegate
            {
                _isDown = true;
            };
        _deleteBtn.delegateOnUp += delegate
            {
                _isDown = false;
            };
        // DontRequireReceiver lets children without a ChangeShaderTo handler be skipped without
        // error.
        BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    }

    public bool changeBG
    {
        set
        {
            if (value)
                _bg.sprite.SetImageRegion(TextureBG1);
            else
                _bg.sprite.SetImageRegion(TextureBG2);
        }
    }

    public GiftType giftType
    {
        get
        {
            return _giftType;
        }
        set
        {
            _giftType = value;
            // TextureGiftIcons needs one entry per enum value. For example, Rare (4) uses index 4
            // and the name key "GiftType5".
            _giftIcon.SetImageRegion(TextureGiftIcons[(int)value]);
            _giftName.text = StringConfig.GetString("GiftType" + ((int)value + 1));
        }
    }

    public bool isExpired
    {
        set
        {
            _time.gameObject.SetActive(!value);
            _expired.gameObject.SetActive(value);
            _claimBtn.gameObject.SetActive(!value);
            _deleteBtn.gameObject.SetActive(value);
        }
    }

    private void OnEnable()
    {
        // Unity stops coroutines when the object is deactivated, so the countdown is restarted
        // here on each enable from the stored target time.
        ContinueTimeCount();
    }

    private void ContinueTimeCount()
    {
        // If StartTimeCount was never called, _targetTime is DateTime.MinValue and is treated as
        // already elapsed.
        if (_targetTime <= DateTime.Now)
        {
            timeRemain = TimeSpan.Zero;
            if (_onDone != null)
            {
                _onDone();
            }
            return;
        }
        StartCoroutine(RoutineTimeCount(_targetTime - DateTime.Now, _onDone));
    }

    public void StartTimeCount(TimeSpan time, Action onDone)
    {
        // The target is stored as absolute wall-clock time so the remaining time can be recomputed
        // correctly after the row was disabled.
        _targetTime = DateTime.Now + time;
        _onDone = onDone;
    }

    private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone)
    {
        // The remaining span is recomputed from the clock on each tick rather than counted down,
        // so late WaitForSeconds wakeups don't add up to drift.
        DateTime targetTime = DateTime.Now + restTime;
        TimeSpan span = restTime;
        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                timeRemain = TimeSpan.Zero;
                if (onDone != null)
                {
                    onDone();
                }
                yield break;
            }
            timeRemain = span;
            yield return new WaitForSeconds(1);
        }
    }

    public TimeSpan timeRemain
    {
        get
        {
            return _timeRemain;
        }
        set
        {
            string preffix = StringConfig.GetString("GiftReceiveTime");
            // Only the two largest units are shown. For example, 1 day 3 h 20 m gives "1D 3H", 45
            // s gives "45S", and zero gives "0S".
            if (value.Days > 0)
                _time.text = preffix + " " + value.Days.ToString() + "D " + value.Hours.ToString() + "H";
            else if (value.Hours > 0)
                _time.text = preffix + " " + value.Hours.ToString() + "H " + value.Minutes.ToString() + "M";
            else if (value.Minutes > 0)
                _time.text = preffix + " " + value.Minutes.ToString() + "M " + value.Seconds.ToString() + "S";
            else
                _time.text = preffix + " " + value.Seconds.ToString() + "S";
            _timeRemain = value;
        }
    }

    public void SetClaimEvent(Action onClaim)
    {
        _claimBtn.touchableObject.SetClickEvent(delegate
            {
                if (onClaim != null)
                {
                    onClaim();
                }
            });
    }

    public void SetDeleteEvent(Action onDelete)
    {
        _deleteBtn.touchableObject.SetClickEvent(delegate
            {
                if (onDelete != null)
                {
                    onDelete();
                }
            });
    }

    /// <summary>
    /// The release is forwarded only when the press began on one of this row's buttons, and it goes
    /// to both buttons.
    /// </summary>
    public void NotifyTouchUp(TouchWrapper w)
    {
        if (_isDown)
        {
            _claimBtn.touchableObject.NotifyUp(w);
            _deleteBtn.touchableObject.NotifyUp(w);
        }
    }

    public override Vector2 size
    {
        get
        {
            // A fixed row size that the container uses for layout.
            return new Vector2(624.158f, 60.6f);
        }
    }
}
