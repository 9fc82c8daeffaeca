/*
 * Builds a settings dialog that connects its buttons to click actions supplied by the caller and
 * keeps the music, sound, like and push toggles matched to their icons and labels. Awake sets up
 * the backdrop mask, the title, the rate icon and the like-us award, then parents six buttons into
 * a grid. Sound and music clicks run the caller's action first and then flip the matching mute
 * flag, whose setter swaps the icon. OnShow grows the panel from zero scale and fades the mask to
 * 0.86 alpha through OnMaskUpdate. OnHide stops the tweens, deactivates the panel and then calls
 * the callback stored by SetOnHide.
 */
using UnityEngine;
using System;

public class SettingPanelView : IDialog
{
    public enum ButtonStatus
    {
        Binding,
        UnBinding,
        Disable
    }

    /// <summary>
    /// Awake puts this region on the rate button's "Icon" child.
    /// </summary>
    public TextureRegion iconGooglePlay;
    public TextureRegion iconAppStore;

    [SerializeField] private Sprite _closeBtn;

    [SerializeField] private CommonButtonWithMask _accountButton;

    [SerializeField] private CommonButtonWithMask _rateBtn;
    [SerializeField] private CommonButtonWithMask _likeUsBtn;
    [SerializeField] private CommonButtonWithMask _serviceBtn;
    [SerializeField] private CommonButtonWithMask _changeServerBtn;
    [SerializeField] private CommonButtonWithMask _quitBtn;

    [SerializeField] private Sprite _developInfoBtn;
    [SerializeField] private Sprite _helpBtn;
    [SerializeField] private Sprite _soundBtn;
    [SerializeField] private Sprite _musicBtn;
    [SerializeField] private Sprite _qABtn;
    [SerializeField] private Sprite _emailBtn;

    /// <summary>
    /// The isMusicMute setter picks between these, using the Off region while muted; the sound pair
    /// works the same way for isSoundMute.
    /// </summary>
    public TextureRegion TextureMusicOn;
    public TextureRegion TextureMusicOff;

    public TextureRegion TextureSoundOn;
    public TextureRegion TextureSoundOff;

    /// <summary>
    /// Change these only through isMusicMute and isSoundMute, so the button icons stay in step with
    /// the flags.
    /// </summary>
    private bool _isMusicMute;
    private bool _isSoundMute;

    [SerializeField]
    private XLayouts.XGridLayout _gridLayout;

    [SerializeField]
    private RGBARectangle _mask;

    [SerializeField]
    private NativeTextSprite _likeUsBtnLabel;

    [SerializeField]
    private AwardView _likeUsAward;

    [SerializeField]
    private TouchableObject _pushBtn;
    [SerializeField] private Sprite _pushBlock;
    [SerializeField]
    private NativeTextSprite _pushOn;
    [SerializeField]
    private NativeTextSprite _pushOff;

    /// <summary>
    /// Left null until the dialogTitle getter first runs; read it through that getter.
    /// </summary>
    private DialogTitleView _dialogTitle;

    void Awake()
    {
        isImplementKeyBack = true;

        // Every press on the mask gets a down handler that returns true.
        _mask.touchableObject.SetDownEvent(() =>
        {
            return true;
        });

        // An award value of 0 hides the award and moves the like label to x 24.5, which is the
        // no-reward layout.
        SetLikeUsAward(Lantevan.JallaBex.Protocol.Common.AwardType.Gold, 0);

        // This first use of dialogTitle loads the title and attaches it to the panel; the next
        // lines cap its width at 400 and refit it at scale 1.
        dialogTitle.SetTitle("DialogTitleSetting", true);
        dialogTitle.scaleFit.limitWidth = 400f;
        dialogTitle.scaleFit.defaultScale = 1f;
        dialogTitle.scaleFit.Fit();


        TextureRegion Symbol = null;
        // The rate icon is set to the Google Play region here, whatever the platform.
        Symbol = iconGooglePlay;

        _rateBtn.transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(Symbol);

        // Going through the setter makes the normal bar active, hides the coming-soon bar and
        // enables the change-server button.
        isChangeServerCommingSoon = false;
        // The buttons are added in this order, from account down to quit.
        AddItemButton(_accountButton.GetComponent<XLayouts.XItem>());
        AddItemButton(_rateBtn.GetComponent<XLayouts.XItem>());
        AddItemButton(_likeUsBtn.GetComponent<XLayouts.XItem>());
        AddItemButton(_serviceBtn.GetComponent<XLayouts.XItem>());
        AddItemButton(_changeServerBtn.GetComponent<XLayouts.XItem>());
        AddItemButton(_quitBtn.GetComponent<XLayouts.XItem>());
    }

    private void AddItemButton(XLayouts.XItem item)
    {
        // Each item is reparented under the grid before the grid registers it.
        item.transform.parent = _gridLayout.transform;
        _gridLayout.AddItem(item);
    }

    /// <summary>
    /// Write-only. True shows the coming-soon bar and disables the button; false does the reverse.
    /// </summary>
    public bool isChangeServerCommingSoon
    {
        set
        {
            _changeServerNormalBar.SetActive(!value);
            _changeServerCommingSoonBar.SetActive(value);
            _changeServerBtn.buttonEnabled = !value;
        }
    }

    /// <summary>
    /// Write-only. The label is refit after each change so that long server names scale down.
    /// </summary>
    public string currentServerName
    {
        set
        {
            _currentServerName.text = value;
            _currentServerName.GetComponent<TextScaleFit>().Fit();
        }
    }

    /// <summary>
    /// Loads the title the first time it is read. It sits 205 units above the panel centre at z -1,
    /// one unit closer than the panel.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = DialogTitleView.Load();
                _dialogTitle.transform.parent = transform;
                _dialogTitle.transform.localScale = new Vector3(1f, 1f, 1f);
                _dialogTitle.transform.localPosition = new Vector3(0f, 205f, -1f);
            }

            return _dialogTitle;
        }
    }

    /// <summary>
    /// The "close" sound plays on every click, even when action is null.
    /// </summary>
    public void SetCloseEvent(Action action)
    {
        _closeBtn.touchableObject.SetClickEvent(() =>
                                                {
                                                    AudioController.Play("close");
                                                    if (action != null)
                                                    {
                                                        action();
                                                    }
                                                });
    }

    /// <summary>
    /// Run at the end of OnHide, after the panel has been deactivated.
    /// </summary>
    private System.Action _onHide;

    public void SetOnHide(System.Action onHide)
    {
        _onHide = onHide;
    }

    public void SetAccountButtonEvent(Action onAction)
    {
        _accountButton.touchableObject.SetClickEvent(onAction);
    }

    public void SetRateEvent(System.Action action)
    {
        _rateBtn.touchableObject.SetClickEvent(action);
    }

    public void SetLikeUsEvent(System.Action action)
    {
        _likeUsBtn.touchableObject.SetClickEvent(action);
    }

    public void SetServiceEvent(System.Action action)
    {
        _serviceBtn.touchableObject.SetClickEvent(action);
    }

    public void SetChangeServerEvent(System.Action action)
    {
        _changeServerBtn.touchableObject.SetClickEvent(action);
    }

    public void SetQuitEvent(System.Action action)
    {
        _quitBtn.touchableObject.SetClickEvent(action);
    }

    public void SetDevelopInfoEvent(System.Action action)
    {
        _developInfoBtn.touchableObject.SetClickEvent(action);
    }

    public void SetHelpEvent(System.Action action)
    {
        _helpBtn.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// The caller's action runs before the flag flips, so it sees the old value. If isSoundMute is
    /// false, the action reads false, then the flag becomes true and the icon changes to
    /// TextureSoundOff.
    /// </summary>
    public void SetSoundEvent(System.Action action)
    {
        _soundBtn.touchableObject.SetClickEvent(() =>
                                                {
                                                    if (action != null) { action(); }
                                                    isSoundMute = !isSoundMute;
                                                });
    }

    /// <summary>
    /// Works like SetSoundEvent, but for music: the action runs first, then isMusicMute flips.
    /// </summary>
    public void SetMusicEvent(System.Action action)
    {
        _musicBtn.touchableObject.SetClickEvent(() =>
                                                {
                                                    if (action != null)
                                                    {
                                                        action();
                                                    }

                                                    isMusicMute = !isMusicMute;
                                                });
    }

    public void SetQAEvent(System.Action action)
    {
        _qABtn.touchableObject.SetClickEvent(action);
    }

    public void SetEmailEvent(System.Action action)
    {
        _emailBtn.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// Only the label changes. Liked shows "SettingLiked" with a width limit of 200; not liked
    /// shows "SettingLike" with a limit of 100. The award display is left as it is.
    /// </summary>
    public bool isLiked
    {
        get
        {
            return _isLiked;
        }
        set
        {
            if (value)
            {
                _likeUsBtnLabel.SetTextWithLimitWidth(StringConfig.GetString("SettingLiked"), 200f);
            }
            else
            {
                _likeUsBtnLabel.SetTextWithLimitWidth(StringConfig.GetString("SettingLike"),100f);
            }
            _isLiked = value;
        }
    }

    public bool isMusicMute
    {
        get
        {
            return _isMusicMute;
        }
        // Setting the value it already holds still reapplies the icon, which resyncs it.
        set
        {
            _isMusicMute = value;

            if (value)
            {
                _musicBtn.SetImageRegion(TextureMusicOff);
            }
            else
            {
                _musicBtn.SetImageRegion(TextureMusicOn);
            }
        }
    }

    public bool isSoundMute
    {
        get
        {
            return _isSoundMute;
        }
        set
        {
            _isSoundMute = value;

            if (value)
            {
                _soundBtn.SetImageRegion(TextureSoundOff);
            }
            else
            {
                _soundBtn.SetImageRegion(TextureSoundOn);
            }
        }
    }

    /// <summary>
    /// For example, (Gold, 50) shows the award and moves the label to x -23.9 to make room for it.
    /// A value of 0 or below hides the award and puts the label at x 24.5.
    /// </summary>
    public void SetLikeUsAward(Lantevan.JallaBex.Protocol.Common.AwardType awardType, int awardValue)
    {
        _likeUsAward.awardType = awardType;
        _likeUsAward.awardValue = awardValue;
        _likeUsAward.gameObject.SetActive(awardValue > 0);

        if (awardValue > 0)
        {
            _likeUsBtnLabel.transform.localPosition = new Vector3(-23.9f, 0f, -0.5f);
        }
        else
        {
            _likeUsBtnLabel.transform.localPosition = new Vector3(24.5f, 0f, -0.5f);
        }
    }

    /// <summary>
    /// Running tweens are stopped, and scale and mask alpha are reset to zero, so a show that
    /// interrupts another animation always starts from the same state.
    /// </summary>
    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        transform.localScale = new Vector3(0f, 0f, 1f);
        _mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                                                "time", 0.2f,
                                                "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by name on each update, passing a value that goes from 0 to
        // 0.86 over the same 0.2 seconds as the scale.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0,
                                                 "to", 0.86f,
                                                 "time", 0.2f,
                                                 "onupdate", "OnMaskUpdate"));
    }

    /// <summary>
    /// iTween finds this method by its string name, so renaming it silently stops the fade.
    /// </summary>
    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
    }

    /// <summary>
    /// Tweens are stopped before deactivating, so an open animation still in progress can't keep
    /// running on a hidden panel.
    /// </summary>
    protected override void OnHide()
    {
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
        if (_onHide != null)
        {
            _onHide();
        }
    }

    /// <summary>
    /// Returns false while any parent is inactive, even if this object is itself set active.
    /// </summary>
    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    /// <summary>
    /// On places the knob at x -43.1, tinted white, with the on label showing. Off places it at x
    /// 43.1, tinted gray, with the off label showing.
    /// </summary>
    public bool isPushOn
    {
        get { return _isPushOn; }
        set
        {
            _isPushOn = value;
            if (value == true)
            {
                _pushBlock.transform.localPosition = new Vector3(-43.1f, 0f, -1f);
                _pushOn.gameObject.SetActive(true);
                _pushOff.gameObject.SetActive(false);
                _pushBlock.meshWrapper.Color = Color.white;
            }
            else
            {
                _pushBlock.transform.localPosition = new Vector3(43.1f, 0f, -1f);
                _pushOn.gameObject.SetActive(false);
                _pushOff.gameObject.SetActive(true);
                _pushBlock.meshWrapper.Color = Color.gray;
            }
        }
    }

    /// <summary>
    /// Unlike the sound and music handlers, this one doesn't toggle isPushOn, so the caller must
    /// set it to update the switch.
    /// </summary>
    public void SetPushEvent(System.Action action)
    {
        _pushBtn.SetClickEvent(() =>
                            {
                                if (action != null)
                                {
                                    action();
                                }
                            });
    }

    [SerializeField]
    private NativeTextSprite _changeServerLabel;

    [SerializeField]
    private NativeTextSprite _currentServerName;

    /// <summary>
    /// Exactly one of these two bars is active, as chosen by isChangeServerCommingSoon.
    /// </summary>
    [SerializeField]
    private GameObject _changeServerNormalBar;

    [SerializeField]
    private GameObject _changeServerCommingSoonBar;

    /// <summary>
    /// Backing values for isLiked and isPushOn. Their setters also update the label and the switch
    /// visuals.
    /// </summary>
    private bool _isLiked;
    private bool _isPushOn;
}
