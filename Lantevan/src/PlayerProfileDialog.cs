/*
 * Builds and drives a player profile popup. Awake instantiates the attribute rows, stat rows,
 * avatar and flag from prefabs under the serialized bars. Callers then fill the dialog through
 * write-only properties and bind button clicks through the Set...Event methods. Stat setters
 * colour each value by comparing it with the local user's records in UserProfile, so userID has to
 * be set first. OnShow resets the name editor and tweens the dialog in from zero scale while
 * fading a black mask, and OnShowDone refits the texts when that tween ends; static UserProfile
 * events are subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PlayerProfileDialog : IDialog
{
    [SerializeField]
    GameObject _middleBar;
    public GameObject PrefabAttribute;
    public TextureRegion[] iconImages;

    /// <summary>
    /// Attribute rows are created in GenerateMiddleBarAndRightBar rather than serialized, so they
    /// stay null until Awake has run.
    /// </summary>
    ProfileAttributeView _nameView;
    ProfileAttributeView _userIDView;
    ProfileAttributeView _levelView;
    ProfileAttributeView _rankView;
    ProfileAttributeView _friendsCountView;
    ProfileAttributeView _carsCountView;
    ProfileAttributeView _clubNameView;
    ProfileAttributeView _countryView;

    [SerializeField]
    GameObject _rightBar;
    public GameObject PrefabRecorder;

    /// <summary>
    /// Stat rows for the right column, also created in Awake by GenerateMiddleBarAndRightBar.
    /// </summary>
    ProfileRecorder _halfMile;
    ProfileRecorder _forthMile;
    ProfileRecorder _timeTo60;
    ProfileRecorder _timeTo100;
    ProfileRecorder _winRation;
    ProfileRecorder _totalRace;
    ProfileRecorder _championWin;

    [SerializeField]
    GameObject PrefabAvatarView;
    AvatarView _avatarView;

    [SerializeField]
    GameObject _avatarBar;
    [SerializeField]
    RGBARectangle _blackMask;

    [SerializeField]
    TouchableObject _avatarFrameTouch;
    [SerializeField]
    Sprite _editBtn;

    [SerializeField]
    CommonButton _closeButton;
    [SerializeField]
    TouchableObject _helpButton;

    [SerializeField]
    CommonButtonWithMask _visitBtn;
    [SerializeField]
    CommonButtonWithMask _reportBtn;

    [SerializeField]
    GameObject PrefabFlagView;
    FlagView _flagView;

    [SerializeField]
    GameObject _onlineBar;
    [SerializeField]
    NativeTextSprite _onlineDes;
    [SerializeField]
    NativeTextSprite _offlineDes;

    /// <summary>
    /// Shows exactly one of the two bars and moves the shared bar with it. For the own profile both
    /// sit at y 29; for other players the other bar goes to 32.5 and the shared bar to 0.
    /// </summary>
    public bool isMe { set {
            _isMeBar.SetActive(value);
            _isNotMeBar.SetActive(!value);
            if (value)
            {
                _isMeBar.transform.localPosition = new Vector3(0, 29, 0);
                _commonBar.transform.localPosition = new Vector3(0, 29, 0);
            }
            else
            {
                _isNotMeBar.transform.localPosition = new Vector3(0, 32.5f, 0);
                _commonBar.transform.localPosition = new Vector3(0f, 0, 0);
            }
        } }
    /// <summary>
    /// Order matters here: the rows and the avatar view must exist before showOnlineBar, isOnline
    /// and the dialog title touch them.
    /// </summary>
    void Awake()
    {
        isImplementKeyBack = false;

        GenerateMiddleBarAndRightBar();

        _blackMask.touchableObject.SetDownEvent(delegate
        {
            return true;
        });

        // The help button takes presses in a 36 by 36 square centred on itself. Pressing stops any
        // running tween and snaps it to 0.3 scale; releasing springs it back to 0.6 over one
        // second with an elastic ease.
        _helpButton.isCustomTouchBounds = true;
        _helpButton.customBounds = new Rect(-18, -18, 36, 36);
        _helpButton.SetDownEvent(delegate
        {
            iTween.Stop(_helpButton.gameObject);
            _helpButton.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        });
        _helpButton.SetUpEvent(delegate
        {
            iTween.ScaleTo(_helpButton.gameObject, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        });
        _helpButton.SetClickEvent(delegate
        {
            HelpCenter.LoadProfile();
        });

        // Avatar sits in the avatar bar at 1.3 scale, unclipped and with its frame shown.
        _avatarView = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
        _avatarView.transform.parent = _avatarBar.transform;
        _avatarView.transform.localScale = new Vector3(1.3f, 1.3f, 1);
        _avatarView.transform.localPosition = new Vector3(-260, 40, -2f);
        _avatarView.clip = false;
        _avatarView.hasFrame = true;

        _flagView = (Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
        _flagView.transform.parent = _middleBar.transform;
        _flagView.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        _flagView.transform.localPosition = new Vector3(88.25f, -80.6f, -2);

        // Defaults to a visible online bar in the online state until a caller sets otherwise.
        showOnlineBar = true;
        isOnline = true;

        // Read once here as the full width that SetVIPProgress scales and offsets against.
        _blueProgressWidth = _blueProgress.rectangle.Size.x;

        // These are static events, so OnDestroy has to remove the handlers or a destroyed dialog
        // would still be called back.
        UserProfile.delegateOnAvatarChange += OnAvatarChange;
        UserProfile.delegateOnNameChange += OnNameChange;


        // Wires the name editor: text is truncated both on entry and on display, and tapping the
        // box opens the editing bar.
        _editNameInputBox.delegateOnTextFilte += OnTextFilter;
        _editNameInputBox.delegateOnDisplayTextFilte += OnDisplayTextFilter;
        _editNameInputBox.delegateStatus += OnNameInputActive;
        _editNameInputBox.delegateOnClickInputBox += OnClickInputBox;
        _editNameInputBox.defaultText = UserProfile.displayName;

        // Title width is capped at 300 with a 0.8 default scale before fitting.
        dialogTitle.SetTitle("NewProfileInformation", true);
        dialogTitle.scaleFit.limitWidth = 300;
        dialogTitle.scaleFit.defaultScale = 0.8f;
        dialogTitle.scaleFit.Fit();
    }

    void OnDestroy()
    {
        UserProfile.delegateOnAvatarChange -= OnAvatarChange;
        UserProfile.delegateOnNameChange -= OnNameChange;

        _editNameInputBox.delegateOnTextFilte -= OnTextFilter;
        _editNameInputBox.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
        _editNameInputBox.delegateStatus -= OnNameInputActive;
        _editNameInputBox.delegateOnClickInputBox -= OnClickInputBox;
    }

    /// <summary>
    /// Ignores the event argument and reloads the avatar from the local user's current profile
    /// values.
    /// </summary>
    void OnAvatarChange(int value)
    {
        avatarView.SetAvatarID(UserProfile.avatarId,UserProfile.userId,UserProfile.avatarURL,false);
    }

    /// <summary>
    /// Likewise ignores the argument and shows the local user's display name.
    /// </summary>
    void OnNameChange(string name)
    {
        playerName = UserProfile.displayName;
    }

    /// <summary>
    /// Truncates input to GameConstant.MaxNameLength characters; with a limit of 12, a 15 character
    /// entry keeps its first 12.
    /// </summary>
    string OnTextFilter(string text)
    {
        string str = text;
        if (str.Length > GameConstant.MaxNameLength)
        {
            str = str.Substring(0, GameConstant.MaxNameLength);
        }

        return str;
    }
    /// <summary>
    /// Besides truncating like OnTextFilter, this enables the save button only while the input
    /// box's stored text is non-empty (not the passed display text), then draws and refits the
    /// text.
    /// </summary>
    string OnDisplayTextFilter(string text)
    {
        if (text.Length > GameConstant.MaxNameLength)
        {
            text = text.Substring(0, GameConstant.MaxNameLength);
        }
        if (_editNameInputBox.text.Length == 0)
        {
            _editNameSaveBtn.buttonEnabled = false;
        }
        else
        {
            _editNameSaveBtn.buttonEnabled = true;
        }

        _editNameInputBox.textSprite.text = text;
        _editNameInputBox.textSprite.GetComponent<TextScaleFit>().Fit();

        return text;
    }

    /// <summary>
    /// Plays a click sound only when the input becomes active; deactivation is silent.
    /// </summary>
    void OnNameInputActive(bool isActive)
    {

        if (isActive)
        {
            AudioController.PlayButtonClick();
        }

    }
    void OnClickInputBox()
    {
        showEditNameShowHideBar = true;
    }


    public void SetCloseEvent(Action action)
    {
        _closeButton.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// Visit and report buttons are shown or hidden together.
    /// </summary>
    public bool isVisitable { set { _visitBtn.gameObject.SetActive(value); _reportBtn.gameObject.SetActive(value); } }

    /// <summary>
    /// An editable avatar and the online bar exclude each other: enabling editing turns on the
    /// avatar touch and the edit button and hides the online bar.
    /// </summary>
    public bool isAvatarEditable
    {
        set { _avatarFrameTouch.isTouchAble = value; _editBtn.gameObject.SetActive(value); showOnlineBar = !value; }
    }

    // 是否显示编辑按钮
    public bool isEditBtnVisiable
    {
        set { _editBtn.gameObject.SetActive(value); }
    }

    public void SetAvatarClickEvent(Action action)
    {
        _avatarFrameTouch.SetClickEvent(action);
    }

    public AvatarView avatarView { get { return _avatarView; } }

    /// <summary>
    /// New rows are parented to the middle bar; their positions are set afterwards in
    /// GenerateMiddleBarAndRightBar.
    /// </summary>
    ProfileAttributeView CreateAttribute(TextureRegion icon, string value)
    {
        var view = (Instantiate(PrefabAttribute) as GameObject).GetComponent<ProfileAttributeView>();

        view.icon = icon;
        view.content = value;
        view.transform.parent = _middleBar.transform;

        return view;

    }

    public string playerName { set { _nameView.content = value; } }

    /// <summary>
    /// Kept so the stat setters can tell whether the dialog shows the local user; set it before any
    /// of them.
    /// </summary>
    int _userID;
    public int userID
    {
        get
        {
            return _userID;
        }
        set
        {
            _userID = value;
            _userIDView.content = OperatorUtil.FormatUserID(value);

        }
    }
    /// <summary>
    /// Shown with an "LV " prefix, e.g. 7 gives "LV 7".
    /// </summary>
    public int level { set { _levelView.content = "LV " + value; } }

    /// <summary>
    /// Zero or negative ranks show "----".
    /// </summary>
    public int rank
    {
        set
        {
            if (value <= 0)
            {
                _rankView.content = "----";
            }
            else
            {
                _rankView.content = value.ToString();
            }
        }
    }

    /// <summary>
    /// Shown as count over capacity, e.g. 12 and 50 give "12/50".
    /// </summary>
    public void SetFriendsInfo(int cnt, int capacity)
    {
        _friendsCountView.content = "" + cnt + "/" + capacity;
    }

    public void SetCarsInfo(int cnt, int capacity)
    {
        _carsCountView.content = "" + cnt + "/" + capacity;
    }

    /// <summary>
    /// Null or empty club names show "----".
    /// </summary>
    public void SetClubInfo(int clubLogoID, string clubName)
    {
        if (string.IsNullOrEmpty(clubName))
        {
            _clubNameView.content = "----";
        }
        else
        {
            _clubNameView.content = clubName;
        }
    }

    /// <summary>
    /// Null becomes "unknown". The label shows the name upper-cased while the flag receives it
    /// unchanged.
    /// </summary>
    public string country
    {
        set
        {
            if (value == null)
            {
                value = "unknown";
            }
            _countryView.content = value.ToUpperInvariant();
            _flagView.country = value;
        }
    }

    /// <summary>
    /// Each stat row goes under the right bar at z -1; its y is set in
    /// GenerateMiddleBarAndRightBar.
    /// </summary>
    ProfileRecorder CreateRecorder(string name)
    {
        var view = (Instantiate(PrefabRecorder) as GameObject).GetComponent<ProfileRecorder>();
        view.displayName = name;
        view.transform.parent = _rightBar.transform;
        view.transform.localPosition = new Vector3(0, 0, -1);
        return view;
    }

    /// <summary>
    /// Times above 1000 show "----"; otherwise three decimals are shown, e.g. 12.3456 becomes
    /// "12.346s". Colour is yellow when viewing the local user. Otherwise it is green when this
    /// time is lower than the local half-mile record divided by 1000, and red otherwise, ties
    /// included. A "----" value is still compared: 9999 against a stored 13000 (13) is red.
    /// </summary>
    public float halfMileTime
    {
        set
        {
            if (value > 1000f)
            {
                _halfMile.record = "----";

            }
            else
            {
                _halfMile.record = value.ToString("F3") + "s";

            }

            // Depends on userID having been set before this setter.
            if (userID == UserProfile.userId)
            {
                _halfMile.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value < UserProfile.achievement.HalfMileTime / 1000f)
            {
                _halfMile.recordColor = Color.green;


            }
            else
            {
                _halfMile.recordColor = Color.red;

            }
        }
    }
    /// <summary>
    /// Same rules as halfMileTime, compared with the local ForthMileTime record.
    /// </summary>
    public float forthMileTime
    {
        set
        {
            if (value > 1000f)
            {
                _forthMile.record = "----";

            }
            else
            {
                _forthMile.record = value.ToString("F3") + "s";

            }

            if (userID == UserProfile.userId)
            {
                _forthMile.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value < UserProfile.achievement.ForthMileTime / 1000f)
            {
                _forthMile.recordColor = Color.green;

            }
            else
            {
                _forthMile.recordColor = Color.red;

            }
        }
    }
    /// <summary>
    /// Same rules as halfMileTime against TimeTo60, where a lower time shows green.
    /// </summary>
    public float timeTo60
    {
        set
        {
            if (value > 1000f)
            {
                _timeTo60.record = "----";

            }
            else
            {
                _timeTo60.record = value.ToString("F3") + "s";

            }

            if (userID == UserProfile.userId)
            {
                _timeTo60.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value < UserProfile.achievement.TimeTo60 / 1000f)
            {
                _timeTo60.recordColor = Color.green;

            }
            else
            {
                _timeTo60.recordColor = Color.red;

            }
        }
    }
    /// <summary>
    /// Same rules as halfMileTime against TimeTo100.
    /// </summary>
    public float timeTo100
    {
        set
        {
            if (value > 1000f)
            {
                _timeTo100.record = "----";

            }
            else
            {
                _timeTo100.record = value.ToString("F3") + "s";

            }

            if (userID == UserProfile.userId)
            {
                _timeTo100.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value < UserProfile.achievement.TimeTo100 / 1000f)
            {
                _timeTo100.recordColor = Color.green;

            }
            else
            {
                _timeTo100.recordColor = Color.red;

            }
        }
    }

    /// <summary>
    /// Truncated to a whole percent, e.g. 0.678 shows "67%". The raw value is compared unscaled
    /// with UserProfile.winRation, and only strictly higher shows green.
    /// </summary>
    public float winRatio
    {
        set
        {
            _winRation.record = "" + (int)(value * 100) + "%";
            if (userID == UserProfile.userId)
            {
                _winRation.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value > UserProfile.winRation)
            {
                _winRation.recordColor = Color.green;

            }
            else
            {
                _winRation.recordColor = Color.red;

            }
        }
    }
    /// <summary>
    /// Plain count; green only when strictly above the local user's RaceCnt, so ties are red.
    /// </summary>
    public int totalRace
    {
        set
        {
            _totalRace.record = "" + value + string.Empty;

            if (userID == UserProfile.userId)
            {
                _totalRace.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value > UserProfile.achievement.RaceCnt)
            {
                _totalRace.recordColor = Color.green;

            }
            else
            {
                _totalRace.recordColor = Color.red;

            }
        }
    }
    /// <summary>
    /// Same rule as totalRace, compared against ChampionCnt.
    /// </summary>
    public int championWin
    {
        set
        {
            _championWin.record = "" + value + string.Empty;

            if (userID == UserProfile.userId)
            {
                _championWin.recordColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            }
            else if (value > UserProfile.achievement.ChampionCnt)
            {
                _championWin.recordColor = Color.green;

            }
            else
            {
                _championWin.recordColor = Color.red;

            }
        }
    }


    public void SetHelpEvent(Action action)
    {
        _helpButton.SetClickEvent(action);
    }

    /// <summary>
    /// The entrance restarts on each show. Running tweens are stopped, and the dialog collapses to
    /// zero scale with a clear mask. It then grows to full size in 0.2 s, calling OnShowDone at the
    /// end, while the mask alpha rises from 0 to 0.7 through OnMaskUpdate.
    /// </summary>
    protected override void OnShow()
    {
        gameObject.SetActive(true);

        Vector3 orilPos = Camera2D.instance.FitPosition(new Vector3(0, -30, 0));
        Utils.SetLocalPosition(gameObject, new Vector2(0, -30));

        iTween.Stop(gameObject);
        transform.localScale = new Vector3(0, 0, 1);
        _blackMask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f,
                        "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnShowDone"));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f,
                        "onupdate", "OnMaskUpdate"));

        // Any half-typed name is discarded and the edit bar closed on every show.
        _editNameInputBox.text = string.Empty;
        _editNameInputBox.active = false;
        showEditNameShowHideBar = false;
    }

    /// <summary>
    /// iTween onupdate callback that receives the interpolated alpha.
    /// </summary>
    void OnMaskUpdate(float alpha)
    {
        _blackMask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    /// <summary>
    /// Stops any entrance tween still running before the dialog is deactivated.
    /// </summary>
    protected override void OnHide()
    {
      
        iTween.Stop(gameObject);

        gameObject.SetActive(false);
    }

    public void SetVisitEvent(Action action)
    {
        _visitBtn.touchableObject.SetClickEvent(action);
    }

    public void SetReportEvent(Action action)
    {
        _reportBtn.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// Runs when the grow tween completes and refits every active TextScaleFit under the dialog at
    /// full scale.
    /// </summary>
    void OnShowDone()
    {
        var textScaleFits = transform.GetComponentsInChildren<TextScaleFit>();
        foreach (var fit in textScaleFits)
        {
            fit.Fit();
        }
    }

    /// <summary>
    /// Drives both the avatar's own indicator and the online bar.
    /// </summary>
    public bool showOnlineBar { set { _avatarView.showOnlineBar = value; _onlineBar.SetActive(value); } }
    /// <summary>
    /// Switches between the online and offline labels so exactly one is visible.
    /// </summary>
    public bool isOnline
    {
        set
        {
            _avatarView.isOnline = value;
            _onlineDes.gameObject.SetActive(value);
            _offlineDes.gameObject.SetActive(!value);
        }
    }

    /// <summary>
    /// Shows only the largest non-zero unit. For example, 2 days 5 hours gives "2D", 3 hours 40
    /// minutes gives "3H", and anything under a minute falls through to seconds. These are TimeSpan
    /// components, so hours never exceed 23.
    /// </summary>
    public TimeSpan offlineTime
    {
        set
        {
            if (value.Days > 0)
            {
                _offlineDes.text = StringConfig.GetString("WhetherOnline1") + " " + value.Days + "D";
            }
            else if (value.Hours > 0)
            {
                _offlineDes.text = StringConfig.GetString("WhetherOnline1") + " " + value.Hours + "H";
            }
            else if (value.Minutes > 0)
            {
                _offlineDes.text = StringConfig.GetString("WhetherOnline1") + " " + value.Minutes + "M";
            }
            else
            {
                _offlineDes.text = StringConfig.GetString("WhetherOnline1") + " " + value.Seconds + "S";
            }
        }
    }

    /// <summary>
    /// Needs at least eight entries in iconImages, used by index in the order the rows are created.
    /// </summary>
    private void GenerateMiddleBarAndRightBar()
    {
        //create attributes
        _nameView = CreateAttribute(iconImages[0], string.Empty);
        _userIDView = CreateAttribute(iconImages[1], string.Empty);
        _levelView = CreateAttribute(iconImages[2], string.Empty);
        _rankView = CreateAttribute(iconImages[3], string.Empty);
        // The hidden rank row gets no slot in the column laid out below.
        _rankView.gameObject.SetActive(false);
        _friendsCountView = CreateAttribute(iconImages[4], string.Empty);
        _carsCountView = CreateAttribute(iconImages[5], string.Empty);
        _clubNameView = CreateAttribute(iconImages[6], string.Empty);
        _countryView = CreateAttribute(iconImages[7], string.Empty);

        //place it
        float height = 135.6f;
        float space = 36f;
        _nameView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _userIDView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _levelView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _friendsCountView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _carsCountView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _clubNameView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _countryView.transform.localPosition = new Vector3(0, height, -1);
        height -= space;

        //create recorders
        _forthMile = CreateRecorder(StringConfig.GetString("1/4Mile"));

        _halfMile = CreateRecorder(StringConfig.GetString("1/2Mile"));

        _timeTo60 = CreateRecorder(StringConfig.GetString("Timeto60"));

        _timeTo100 = CreateRecorder(StringConfig.GetString("Timeto100"));

        _winRation = CreateRecorder(StringConfig.GetString("WinRatio"));

        _totalRace = CreateRecorder(StringConfig.GetString("TotalRacesRan"));

        _championWin = CreateRecorder(StringConfig.GetString("ChampionWin"));



        //place it
        height = 68.9f;
        space = 28.75f;
        _forthMile.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _halfMile.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _timeTo60.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _timeTo100.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _winRation.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _totalRace.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
        _championWin.transform.localPosition = new Vector3(0, height, -1);
        height -= space;
    }

    [SerializeField]
    GameObject _titleBar;
    [SerializeField]
    NativeRichText _title;
    [SerializeField]
    NativeRichText _honor;
    [SerializeField]
    NativeRichText _firstSeason;
    /// <summary>
    /// The bar is hidden for honor zero or below, but its texts are still filled. The title uses
    /// NewProfileHonor3 for 500000 and up, NewProfileHonor2 from 50000 to 499999, and
    /// NewProfileHonor1 below that.
    /// </summary>
    public void SetTitleBar(int honor)
    {
        _titleBar.SetActive(honor > 0);

        if (honor >= 500000)
        {
            _title.GetComponent<TextMesh>().text = string.Format(StringConfig.GetString("NewProfileHonorarytitle"), StringConfig.GetString("NewProfileHonor3"));
        }
        else if (honor >= 50000)
        {
            _title.GetComponent<TextMesh>().text = string.Format(StringConfig.GetString("NewProfileHonorarytitle"), StringConfig.GetString("NewProfileHonor2"));
        }
        else
        {
            _title.GetComponent<TextMesh>().text = string.Format(StringConfig.GetString("NewProfileHonorarytitle"), StringConfig.GetString("NewProfileHonor1"));
        }

        _honor.GetComponent<TextMesh>().text = string.Format(StringConfig.GetString("NewProfileHonorValue"), honor);
        _firstSeason.GetComponent<TextMesh>().text = StringConfig.GetString("NewProfileSeason");

        _title.GetComponent<TextScaleFit>().Fit();
        _honor.GetComponent<TextScaleFit>().Fit();
        _firstSeason.GetComponent<TextScaleFit>().Fit();

    }

    [SerializeField]
    GameObject _vipBar;
    [SerializeField]
    GameObject _vipNotFullBar;
    [SerializeField]
    GameObject _vipFullBar;
    [SerializeField]
    GameObject _vipLeftBar;

    [SerializeField]
    GameObject PrefabVIP;
    VipView _vipView;
    [SerializeField]
    NativeRichText _vipPayDes;
    [SerializeField]
    CommonButtonWithMask _shopBtn;
    [SerializeField]
    GameObject _progressBar;
    [SerializeField]
    Sprite9 _blueProgress;   
    float _blueProgressWidth;
    [SerializeField]
    NativeTextSprite _progressText;
    [SerializeField]
    NativeTextSprite _nextVIPLevel;
    [SerializeField]
    TouchableObject _nextVIPLevelTouch;

    /// <summary>
    /// Exactly one of the full and not-full VIP bars is shown.
    /// </summary>
    public bool isVIPFull
    {
        set
        {
            _vipNotFullBar.SetActive(!value);
            _vipFullBar.SetActive(value);
        }
    }

    /// <summary>
    /// Created on first access under the left VIP bar at z -1, so isVIP or vipLevel can be set
    /// without separate setup.
    /// </summary>
    VipView vipView
    {
        get
        {
            if (_vipView == null)
            {
                _vipView = (Instantiate(PrefabVIP) as GameObject).GetComponent<VipView>();
                _vipView.transform.parent = _vipLeftBar.transform;
                _vipView.transform.localScale = new Vector3(1f, 1f, 1f);
                _vipView.transform.localPosition = new Vector3(0, 0, -1);
            }

            return _vipView;
        }
    }

    public bool isVIP
    {
        set
        {
            vipView.isVip = value;
        }
    }
    public int vipLevel
    {
        set
        {
            vipView.level = value;
        }
    }

    /// <summary>
    /// Levels below 1 are raised to 1 before formatting, and the pay text is wrapped at width 135.
    /// </summary>
    public void SetVIPPayDes(int dollar, int vipLevel)
    {
        if (vipLevel < 1)
        {
            vipLevel = 1;
        }
        _vipPayDes.SetRichTextWidthLimitWidth(string.Format(StringConfig.GetString("NewProfileVipPay"), dollar, vipLevel), 135);
        _nextVIPLevel.text = string.Format(StringConfig.GetString("NewProfileVipLevel"), vipLevel);
        _nextVIPLevel.GetComponent<TextScaleFit>().Fit();
    }

    /// <summary>
    /// A null action is allowed; the click then does nothing.
    /// </summary>
    public void SetShopEvent(Action action)
    {
        _shopBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public bool isShopBtnEnable { set { _shopBtn.buttonEnabled = value; } }

    /// <summary>
    /// Gives the fraction of the way from start to end, clamped to 0..1, and treats equal bounds as
    /// full to avoid dividing by zero. E.g. start 100, end 300, current 250 gives 0.75.
    /// </summary>
    public void SetVIPProgress(int start, int end, int current)
    {

        float percent = 0;
        if (end == start)
        {
            percent = 1;
        }
        else
        {
            percent = (current - start) * 1f / (end - start);
        }

        if (percent < 0)
        {
            percent = 0;
        }

        if (percent > 1)
        {
            percent = 1;
        }

        // Scales the bar by percent and shifts it left by half the removed width: with width 200
        // at 0.75, x becomes -25.
        _blueProgress.transform.localScale = new Vector3(percent, 1, 1);
        _blueProgress.transform.localPosition =
            new Vector3(-((1 - percent) * _blueProgressWidth / 2f), 0.5f, -0.1f);

        // The label shows the raw current and end values, not progress relative to start.
        _progressText.text = current + "/" + end;
        _progressText.GetComponent<TextScaleFit>().Fit();
    }

    public void SetVIPHelpEvent(Action action)
    {
        _nextVIPLevelTouch.SetClickEvent(delegate
         {
             if (action != null)
             {
                 action();
             }
         });
    }

    [SerializeField]
    GameObject _editNameBar;
    [SerializeField]
    UITextInput _editNameInputBox;
    [SerializeField]
    GameObject _editNameShowHideBar;
    [SerializeField]
    NativeTextSprite _editNamePlayerName;
    [SerializeField]
    CommonButtonWithMask _editNameSaveBtn;
    [SerializeField]
    AwardView _editNamePrice;
    [SerializeField]
    NativeTextSprite _freeLabel;
    [SerializeField]
    CommonButtonWithMask _editNameCancelBtn;

    public string editNameText
    {
        get
        {
            return _editNameInputBox.text;
        }
    }

    public string editNameDefaultText
    {
        set
        {
            _editNameInputBox.defaultText = value;
        }
    }

    public bool showEditNameShowHideBar { set { _editNameShowHideBar.SetActive(value); } }
    /// <summary>
    /// The supplied action runs before the input is cleared, so it can still read editNameText.
    /// Afterwards the box is emptied, deactivated and the bar hidden.
    /// </summary>
    public void SetEditNameSaveEvent(Action action)
    {
        _editNameSaveBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }

            _editNameInputBox.text = string.Empty;
            _editNameInputBox.active = false;
            showEditNameShowHideBar = false;
        });
    }

    /// <summary>
    /// A price of zero or less swaps the price view for the free label.
    /// </summary>
    public void SetEditNameSavePrice(AwardType priceType, int price)
    {
        _editNamePrice.awardType = priceType;
        _editNamePrice.awardValue = price;


        if (price <= 0)
        {
            _editNamePrice.gameObject.SetActive(false);
            _freeLabel.gameObject.SetActive(true);
        }
        else
        {
            _editNamePrice.gameObject.SetActive(true);
            _freeLabel.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// As with the save handler, the action runs first and the editor is reset afterwards.
    /// </summary>
    public void SetEditNameCancelEvent(Action action)
    {
        _editNameCancelBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }

            _editNameInputBox.text = string.Empty;
            _editNameInputBox.active = false;
            showEditNameShowHideBar = false;
        });
    }

    [SerializeField]
    GameObject _isMeBar;
    [SerializeField]
    GameObject _isNotMeBar;

    [SerializeField]
    GameObject _commonBar;
    [SerializeField]
    GameObject _commonBarTopBar;



    DialogTitleView _dialogTitle;
    /// <summary>
    /// Loaded lazily on first use (in Awake) and placed in the common top bar at 0.8 scale, 20.6
    /// up.
    /// </summary>
    DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = DialogTitleView.Load();
                _dialogTitle.transform.parent = _commonBarTopBar.transform;
                _dialogTitle.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                _dialogTitle.transform.localPosition = new Vector3(0, 20.6f, 0);
            }
            return _dialogTitle;
        }
    }

    [SerializeField]
    CommonButtonWithMask _addFriendBtn;
    /// <summary>
    /// The add-friend button shows only for non-friends.
    /// </summary>
    public bool isFriend { set { _addFriendBtn.gameObject.SetActive(!value); } }

    public void SetAddFriendEvent(Action action)
    {
        _addFriendBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }
        });

    }
}
