/*
 * Renders one task row of the activity list. The activityState setter picks the bar texture and
 * which of the go button, receive button and completed badge are visible. The activityType setter
 * picks the title icon and shows either the login block or the progress block. SetReward,
 * SetPackageReward and SetChestBoxReward each set up the reward area for one kind of award, and
 * ShowGetAnimation reads that setup back to build the fly-out animation. A pressed-button flag
 * lets a list scroll release the buttons mid-press.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceApproach;

public class ActivityItemView : MonoBehaviour
{
    /// <summary>
    /// UnFinish may show the go button; Completed shows an enabled receive button; Received shows
    /// the completed badge; Disabled shows a greyed receive button.
    /// </summary>
    public enum ActivityState
    {
        UnFinish,
        Completed,
        Received,
        Disabled,
    }

    [SerializeField]
    private TextureRegion _completedBarTex;
    [SerializeField]
    private TextureRegion _normalBarTex;
    [SerializeField]
    private GameObject _progressWrapper;
    [SerializeField]
    private GameObject _loginWrapper;
    [SerializeField]
    private GameObject _hasGetLoginTips;

    [SerializeField]
    private Sprite9 _proBar;
    [SerializeField]
    private Sprite _titleIcon;
    [SerializeField]
    private NativeTextSprite _title;
    [SerializeField]
    private NativeRichText _description;
    [SerializeField]
    private NativeTextSprite _scheduleProgressText;
    [SerializeField]
    private GameObject _scheduleBar;

    [SerializeField]
    private AwardView _reward;
    [SerializeField]
    private NativeTextSprite _boxNumber;
    [SerializeField]
    private TextSprite _cashNumber;
    [SerializeField]
    private TextSprite _blackCoinsNumber;
    [SerializeField]
    private TextSprite _goldNumber;
    [SerializeField]
    private PackageIconView _packageView;
    [SerializeField]
    private ChestStarsView _starsView;
    [SerializeField]
    private AwardView _subReward;

    [SerializeField]
    private CommonButtonWithMask _receiveBtn;
    [SerializeField]
    private CommonButtonWithMask _goButton;
    [SerializeField]
    private GameObject _completeWrapper;
    [SerializeField]
    private NativeTextSprite _completeText;
    [SerializeField]
    private Sprite _completeIcon;
    [SerializeField]
    private TextureRegion[] _taskIconTextures;


    /// <summary>
    /// True from a down on either button until its up; NotifyTouchUp reads it to decide whether to
    /// release them.
    /// </summary>
    private bool _isDown;
    private bool _isGoVisible;
    private ActivityState _state;
    private ActTaskCategory _activityType;
    /// <summary>
    /// Written only by SetChestBoxReward and SetPackageReward, yet ShowGetAnimation passes both for
    /// every award, so they may still hold values from an earlier reward setup.
    /// </summary>
    private ChestType _chestType = ChestType.Diamond;
    private BlackShopPackageType _packageType = BlackShopPackageType.Unknow;
    
    /// <summary>
    /// Reads the type back from _reward, which every reward setter writes, including
    /// SetPackageReward while it hides that view.
    /// </summary>
    private AwardType _awardType
    {
        get
        {
            return _reward.awardType;
        }
    }

    void Awake()
    {
        _receiveBtn.delegateOnDown += () =>
        {
            _isDown = true;
        };
        _goButton.delegateOnDown += () =>
        {
            _isDown = true;
        };
        _receiveBtn.delegateOnUp += () =>
        {
            _isDown = false;
        };
        _goButton.delegateOnUp += () =>
        {
            _isDown = false;
        };
    }

    /// <summary>
    /// Reached by a BroadcastMessage from the panel when the list starts scrolling. It releases the
    /// receive and go buttons so a drag does not leave them stuck in the pressed state.
    /// </summary>
    void NotifyTouchUp(TouchWrapper w)
    {
        // The flag does not record which button is down, so both are notified.
        if (_isDown)
        {
            _receiveBtn.touchableObject.NotifyUp(w);
            _goButton.touchableObject.NotifyUp(w);
        }
    }

    public bool isGoVisible
    {
        get
        {
            return _isGoVisible;
        }
        set
        {
            // The value is stored even when the button cannot show, so a later switch to UnFinish
            // through activityState shows it.
            _isGoVisible = value;
            if (_state == ActivityState.UnFinish)
            {
                _goButton.gameObject.SetActive(value);
            }
            else
            {
                _goButton.gameObject.SetActive(false);
            }
        }
    }

    public ActivityState activityState
    {
        set
        {
            _state = value;
            // This reads _activityType as it stands at this moment; SetItem assigns activityType
            // after activityState, so the tip follows the type stored before that call (the enum's
            // default value on a new row).
            if (_activityType == ActTaskCategory.Logon)
            {
                _hasGetLoginTips.SetActive(value == ActivityState.Disabled);
            }
            else
            {
                _hasGetLoginTips.SetActive(false);
            }
            switch (value)
            {
                case ActivityState.UnFinish:
                    _proBar.SetImageRegion(_normalBarTex);
                    _completeWrapper.SetActive(false);
                    _receiveBtn.gameObject.SetActive(false);
                    _goButton.gameObject.SetActive(isGoVisible);
                    break;
                case ActivityState.Completed:

                    // Re-enabled here because the Disabled state turns it off, and a row can move
                    // from Disabled back to Completed.
                    _receiveBtn.buttonEnabled = true;
                    _proBar.SetImageRegion(_completedBarTex);
                    _completeWrapper.SetActive(false);
                    _receiveBtn.gameObject.SetActive(true);
                    _goButton.gameObject.SetActive(false);
                    break;
                case ActivityState.Received:
                    _completeWrapper.SetActive(true);
                    _proBar.SetImageRegion(_completedBarTex);
                    _receiveBtn.gameObject.SetActive(false);
                    _goButton.gameObject.SetActive(false);
                    // Fit runs first so the icon is placed from the final text size. The x is half
                    // of the scaled text width plus 40: a local width of 100 at scale 0.8 gives
                    // (80 + 40) / 2 = 60.
                    _completeText.GetComponent<TextScaleFit>().Fit();
                    var fixXFloat = (_completeText.textMesh.LocalSize.x * _completeText.transform.localScale.x + 40) / 2;
                    _completeIcon.transform.localPosition = new Vector3(fixXFloat, 0, -1);
                    break;
                case ActivityState.Disabled:
                    _completeWrapper.SetActive(false);
                    _proBar.SetImageRegion(_normalBarTex);
                    _receiveBtn.gameObject.SetActive(true);
                    _receiveBtn.buttonEnabled = false;
                    _goButton.gameObject.SetActive(false);
                    break;
            }

        }
    }

    public ActTaskCategory activityType
    {
        set
        {
            _activityType = value;
            // The enum value is used as an index and clamped into [0, Length - 1]; for example,
            // value 7 with 5 textures uses index 4. The array needs at least one texture.
            int intValue = (int)value;
            if (intValue > _taskIconTextures.Length - 1)
            {
                intValue = _taskIconTextures.Length - 1;
            }
            else if (intValue < 0)
            {
                intValue = 0;
            }
            _titleIcon.SetImageRegion(_taskIconTextures[intValue]);
            _loginWrapper.SetActive(value == ActTaskCategory.Logon);
            // Only Logon hides the progress block; ChargeAll and the default branch both show it.
            switch (value)
            {
                case ActTaskCategory.Logon:
                    _progressWrapper.SetActive(false);
                    break;
                case ActTaskCategory.ChargeAll:
                    _progressWrapper.SetActive(true);
                    break;
                default:
                    _progressWrapper.SetActive(true);
                    break;
            }
        }
    }

    public bool showSubReward
    {
        set
        {
            _subReward.gameObject.SetActive(value);
        }
    }

    public string title
    {
        set
        {
            _title.text = value;
            _title.GetComponent<TextScaleFit>().Fit();
        }
    }

    public string description
    {
        set
        {
            // Wraps the rich text to a width limit of 260.
            _description.SetRichTextWidthLimitWidth(value, 260);
        }
    }

    public void SetProgress(int nowNumber, int totalNumber)
    {
        // Capping at the total keeps the label and bar from going past full: 7 of 5 shows "5/5"
        // with a bar scale of 1. A negative count is not raised to zero.
        if (nowNumber > totalNumber)
        {
            nowNumber = totalNumber;
        }
        _scheduleProgressText.text = nowNumber + "/" + totalNumber;
        // The 1f makes this float division, so 3 of 5 gives 0.6 rather than integer 0. A total of
        // 0 gives NaN or infinity instead of throwing.
        _scheduleBar.transform.localScale = new Vector3((nowNumber * 1f) / totalNumber, 1, 1);

        _scheduleProgressText.GetComponent<TextScaleFit>().Fit();
    }


    public void SetReceiveEvent(Action action)
    {
        _receiveBtn.touchableObject.SetClickEvent(action);
    }

    public void SetGoEvent(Action action)
    {
        _goButton.touchableObject.SetClickEvent(action);
    }
    /// <summary>
    /// Sets up a plain currency reward. It hides the box count, stars, package view and all three
    /// number labels, then shows only the label that matches the type; any other type shows the
    /// icon with no number.
    /// </summary>
    public void SetReward(AwardType type, int amount)
    {
        _reward.gameObject.SetActive(true);
        _boxNumber.gameObject.SetActive(false);
        _reward.awardType = type;
        _reward.awardValue = amount;
        _starsView.gameObject.SetActive(false);
        _packageView.gameObject.SetActive(false);
        _cashNumber.gameObject.SetActive(false);
        _blackCoinsNumber.gameObject.SetActive(false);
        _goldNumber.gameObject.SetActive(false);
        _reward.icon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        switch (type)
        {
            case AwardType.Dollor:
                _cashNumber.text = "+" + amount.ToString();
                _cashNumber.gameObject.SetActive(true);
                break;
            case AwardType.Gold:
                _goldNumber.text = "+" + amount.ToString();
                _goldNumber.gameObject.SetActive(true);
                break;
            case AwardType.IllegalCoin:
                _blackCoinsNumber.text = "+" + amount.ToString();
                _blackCoinsNumber.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Odd star counts shift the view 12 units right: 3 gives x 12 and 2 gives x 0. A negative odd
    /// count has remainder -1 in C#, so it takes the even position.
    /// </summary>
    private void SetStarsPos(int starsLevel)
    {
        if (starsLevel % 2 == 1)
        {
            _starsView.transform.localPosition = new Vector3(12, -26, -3);
        }
        else
        {
            _starsView.transform.localPosition = new Vector3(0, -26, -3);
        }
    }
    
    /// <summary>
    /// The _reward view is hidden, but its type and value are still written, because _awardType and
    /// ShowGetAnimation read them. Unknow maps to RandPack and every other type maps to PartPack.
    /// The currency labels are left as they were.
    /// </summary>
    public void SetPackageReward(int amount, int starsLevel, BlackShopPackageType type)
    {
        _packageType = type;
        _reward.gameObject.SetActive(false);
        if (type == BlackShopPackageType.Unknow)
        {
            _reward.awardType = AwardType.RandPack;
        }
        else
        {
            _reward.awardType = AwardType.PartPack;
        }
        _reward.awardValue = amount;
        _boxNumber.gameObject.SetActive(true);
        _boxNumber.text = "x" + amount.ToString();
        _starsView.gameObject.SetActive(true);
        _packageView.gameObject.SetActive(true);
        _packageView.packageType = type;
        _starsView.starsLevel = starsLevel;
        _starsView.count = starsLevel;
        SetStarsPos(starsLevel);
    }
    
    /// <summary>
    /// Shows the chest icon at 0.45 scale, with the count as "x" plus the amount and stars for the
    /// level. It stores the chest type for ShowGetAnimation.
    /// </summary>
    public void SetChestBoxReward(int amount, int starsLevel, ChestType type)
    {
        _chestType = type;
        _reward.gameObject.SetActive(true);
        _reward.icon.transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);
        _cashNumber.gameObject.SetActive(false);
        _blackCoinsNumber.gameObject.SetActive(false);
        _goldNumber.gameObject.SetActive(false);
        _packageView.gameObject.SetActive(false);
        _boxNumber.gameObject.SetActive(true);
        _boxNumber.text = "x" + amount.ToString();
        _reward.awardType = AwardType.Chest;
        _reward.chestType = type;
        _reward.awardValue = amount;
        _starsView.gameObject.SetActive(true);
        _starsView.type = type;
        _starsView.count = starsLevel;
        SetStarsPos(starsLevel);
    }

    public void SetSubAward(AwardType type, int amount)
    {
        // A zero amount hides the sub reward, but its type and value are still written below.
        if (amount == 0)
        {
            _subReward.gameObject.SetActive(false);
        }
        else
        {
            _subReward.gameObject.SetActive(true);
        }
        _subReward.awardType = type;
        _subReward.awardValue = amount;
    }

    /// <summary>
    /// Builds the animation from whatever reward was configured last; icon scale is 1 for chests,
    /// 1.5 for either pack and 0.85 for everything else.
    /// </summary>
    public void ShowGetAnimation()
    {
        RewardAnimtionSetting setting = new RewardAnimtionSetting();
        setting.type = _awardType;
        setting.amount = _reward.awardValue;
        setting.fromPos = this.transform.position;
        setting.chestType = _chestType;
        setting.packageType = _packageType;
        setting.hasMask = false; ;
        if (_awardType == AwardType.Chest)
        {
            setting.iconScale = 1f;
        }
        else if (_awardType == AwardType.PartPack || _awardType == AwardType.RandPack)
        {
            setting.iconScale = 1.5f;
        }
        else
        {
            setting.iconScale = 0.85f;
        }
        TopBarController.topBarNew.ShowGetAnimation(setting);
    }

    public Vector2 GetRewardPosition()
    {
        return _reward.Position;
    }
}
