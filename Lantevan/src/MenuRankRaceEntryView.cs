/*
 * Drives one rank-race card in a menu list: title, current and final rank, countdown timers,
 * first-place award and lock mask. It also owns a lazily created MenuRankRaceDetailView that
 * receives most of the same data. Setting state picks the visible bottom widgets, time bar colour,
 * title text and background shader. SetMyAward only changes the card's award in Finished, and
 * SetRankAward only outside it, so state should be set before awards. When the detail panel
 * reports a scale change, the card widens its layout item and shifts _mainUI.
 */
using System;
using UnityEngine;

public class MenuRankRaceEntryView : MonoBehaviour
{
    [SerializeField]
    private GameObject _cardRightViewPrefab;
    [SerializeField]
    private TextureRegion _firstTexture;
    [SerializeField]
    private TextureRegion _rewardTexture;
    [SerializeField]
    private GameObject _mainUI;
    [SerializeField]
    private NativeTextSprite _title;
    [SerializeField]
    private NativeTextSprite _currentRank;
    [SerializeField]
    private GameObject _myRankImage;
    [SerializeField]
    private NativeTextSprite _finalRank;
    [SerializeField]
    private NativeTextSprite _smallTitle;
    [SerializeField]
    private NativeTextSprite _timeTitle;
    [SerializeField]
    private GameObject _upComingWrapper;
    [SerializeField]
    private CommonTimeView _upcomingTime;
    [SerializeField]
    private RectMesh _timeBg;
    [SerializeField]
    private GameObject _bottomNormal;
    [SerializeField]
    private GameObject _bottomReward;
    [SerializeField]
    private GameObject _bottomCaculating;
    [SerializeField]
    private Sprite _bottomLeftIcon;
    [SerializeField]
    private CommonTimeView _time;
    [SerializeField]
    private AwardView _awardFirst;
    [SerializeField]
    private TouchableObject _lockBar;
    [SerializeField]
    private TouchableObject _touch;
    [SerializeField]
    private Sprite _imageBG;
    [SerializeField]
    private GameObject _selectedLight;

    private MenuRankRaceDetailView _detailView;

    private bool _isDetailShow;
    private bool _isDown;
    private int _rankNumber;
    private RankRaceState _state;

    /// <summary>
    /// Index 0 colours the time bar in BeforeRace and Racing, and index 1 in Caculating and
    /// Finished. Frozen leaves whatever colour was last set.
    /// </summary>
    private Color[] _timeBarColor = new Color[2]
                {
                    new Color(81f / 255, 128f / 255, 82f / 255),
                    new Color(58f / 255, 74f / 255, 92f / 255)
                };


    /// <summary>
    /// Built from _cardRightViewPrefab on first access, parented under _mainUI and kept inactive
    /// until shown. Awake touches it first, so every later caller gets that same instance.
    /// </summary>
    public MenuRankRaceDetailView detailView
    {
        get
        {
            if (_detailView == null)
            {
                _detailView = (Instantiate(_cardRightViewPrefab) as GameObject).GetComponent<MenuRankRaceDetailView>();
                _detailView.transform.parent = _mainUI.transform;
                _detailView.gameObject.SetActive(false);
            }
            return _detailView;
        }
    }

    /// <summary>
    /// Also switches the sprite back to the colour shader, so a new image shows in colour even if
    /// Frozen had greyed it.
    /// </summary>
    public TextureRegion imageBG
    {
        set
        {
            _imageBG.SetImageRegion(value);
            _imageBG.ChangeShaderTo("JallaBex/UI/SpriteColorZGreater");
        }
    }

    public Color imageColor
    {
        set
        {
            _imageBG.meshWrapper.Color = value;
        }
    }

    /// <summary>
    /// Reports what the private open, hide and toggle helpers last asked the detail view to do, not
    /// the panel's own active state.
    /// </summary>
    public bool isDetaiShow
    {
        get
        {
            return _isDetailShow;
        }
    }

    private void Awake()
    {
        // The detail panel sits 95 units to the right of _mainUI's origin.
        detailView.transform.localPosition = new Vector3(95, 0, 0);
        // scale is the panel's scale factor. At 0 the item is 186x266 and _mainUI sits at x 0. At 1
        // it is 586 wide and _mainUI moves to -200, which is half the 400 added.
        detailView.eventOnScaleChange = (scale) =>
        {
            GetComponent<XLayouts.XItem>().SetSize(new Vector2(186 + 400 * scale, 266));
            _mainUI.transform.localPosition = new Vector3(-200 * scale, 0, 0);
        };

        // The press highlight and _isDown follow the touch. NotifyTouchUp reads _isDown to decide
        // whether to forward a release.
        _touch.SetDownEvent(() =>
        {
            _selectedLight.SetActive(true);
            _isDown = true;
        });

        _touch.SetUpEvent(() =>
        {
            _selectedLight.SetActive(false);
            _isDown = false;
        });

        // Replaces the timer views' default text with the two formatters below.
        _time.SetTimeFormat(SmallTimeFormatFunction, string.Empty);
        _upcomingTime.SetTimeFormat(ComingTimeFormatFunction, string.Empty);
    }

    /// <summary>
    /// The callback is null-checked at click time, so passing null gives a click that does nothing.
    /// </summary>
    public void SetCardClickEvent(Action action)
    {
        _touch.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Passes the TouchWrapper of the press straight to the callback. A null callback is ignored.
    /// </summary>
    public void SetLockMaskDownEvent(Action<TouchWrapper> action)
    {
        _lockBar.SetDownEvent((w) =>
        {
            if (action != null)
            {
                action(w);
            }
        });
    }

    public void SetLockMaskUpEvent(Action action)
    {
        _lockBar.SetUpEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Flips _isDetailShow and then shows or hides the detail view to match the new value.
    /// </summary>
    private void MoveDetailWhenClick()
    {
        _isDetailShow = !_isDetailShow;
        if (_isDetailShow)
            detailView.Show();
        else
            detailView.Hide();
    }

    /// <summary>
    /// Does nothing if the panel is already marked as shown, so repeated calls don't run Show
    /// again.
    /// </summary>
    private void OpenDetailView()
    {
        if (!isDetaiShow)
        {
            _isDetailShow = true;
            detailView.Show();
        }
    }

    /// <summary>
    /// Counterpart of OpenDetailView: hides only when the panel is marked as shown.
    /// </summary>
    private void HideDetail()
    {
        if (_isDetailShow)
        {
            _isDetailShow = false;
            detailView.Hide();
        }
    }

    /// <summary>
    /// Hands a release to _touch only while a press on it is active, so a release with no matching
    /// press triggers nothing.
    /// </summary>
    private void NotifyTouchUp(TouchWrapper w)
    {
        if (_isDown)
        {
            _touch.NotifyUp(w);
        }
    }

    /// <summary>
    /// The large title is upper-cased with the invariant culture, while the small title keeps the
    /// given casing. Both are then refitted to their boxes.
    /// </summary>
    public string title
    {
        set
        {
            _title.text = value.ToUpperInvariant();
            _title.GetComponent<TextScaleFit>().Fit();
            _smallTitle.text = value;
            _smallTitle.GetComponent<TextScaleFit>().Fit();
        }
    }

    /// <summary>
    /// A positive rank shows the localized "Ranking" prefix plus the number; for example, 7 gives
    /// prefix + "7" and a final rank of "7". Zero or below shows "----" and "--". The raw value,
    /// including non-positive ones, still goes to the detail view and into _rankNumber.
    /// </summary>
    public int currentRank
    {
        set
        {
            if (value > 0)
            {
                _currentRank.text = StringConfig.GetString("Ranking") + value;
                _finalRank.text = value.ToString();
            }
            else
            {
                _currentRank.text = StringConfig.GetString("Ranking") + "----";
                _finalRank.text = "--";
            }

            _currentRank.GetComponent<TextScaleFit>().Fit();
            _finalRank.GetComponent<TextScaleFit>().Fit();

            detailView.currentRank = value;
            _rankNumber = value;
        }
    }

    /// <summary>
    /// The glory range is shown against the player's current tier read from UserProfile.
    /// </summary>
    public void SetDetailTitle(int level, int min, int max)
    {
        detailView.raceLevel = level;
        detailView.SetGloryRange(UserProfile.currentTier, min, max);
    }

    /// <summary>
    /// onDone is passed to the timer view unchanged.
    /// </summary>
    public void StartNormalTimeCount(TimeSpan time, Action onDone = null)
    {
        _time.StartTimeCount(time, onDone);
    }

    public void StartUpcommingTimeCount(TimeSpan time, Action onDone = null)
    {
        _upcomingTime.StartTimeCount(time, onDone);
    }

    /// <summary>
    /// Pads each unit under ten with a leading zero and shows only the two largest units present.
    /// For example, 1 d 3 h gives "01d 03h", 2 h 5 m gives "02h 05m", and 4 m 7 s gives "04m 07s".
    /// 123 days gives "123d" followed by the hours, since only values under ten are padded.
    /// </summary>
    private void SmallTimeFormatFunction(TimeSpan timeSpan, NativeTextSprite text)
    {
        string tempBigDay = string.Empty;
        if (timeSpan.Days < 10)
        {
            tempBigDay = "0" + timeSpan.Days + "d";
        }
        else
        {
            tempBigDay = timeSpan.Days + "d";
        }

        string tempBigHour = string.Empty;
        if (timeSpan.Hours < 10)
        {
            tempBigHour = "0" + timeSpan.Hours + "h";
        }
        else
        {
            tempBigHour = timeSpan.Hours + "h";
        }

        string tempBigMinute = string.Empty;
        if (timeSpan.Minutes < 10)
        {
            tempBigMinute = "0" + timeSpan.Minutes + "m";
        }
        else
        {
            tempBigMinute = timeSpan.Minutes + "m";
        }

        string tempBigSecond = string.Empty;
        if (timeSpan.Seconds < 10)
        {
            tempBigSecond = "0" + timeSpan.Seconds + "s";
        }
        else
        {
            tempBigSecond = timeSpan.Seconds + "s";
        }

        // The zero-or-negative check comes after the parts are built, so such spans show "00m 00s"
        // whatever the parts hold.
        if (timeSpan <= TimeSpan.Zero)
        {
            text.text = "00m 00s";
        }
        else if (timeSpan.Days > 0)
        {
            text.text = tempBigDay + " " + tempBigHour;
        }
        else if (timeSpan.Hours > 0)
        {
            text.text = tempBigHour + " " + tempBigMinute;
        }
        else
        {
            text.text = tempBigMinute + " " + tempBigSecond;
        }
    }

    /// <summary>
    /// Builds a colon-separated countdown in which days are not padded but hours, minutes and
    /// seconds are. With at least one day it shows days, hours and minutes; for example, 2 d 5 h 9
    /// m gives "2 : 05 : 09". Under a day it shows hours, minutes and seconds, so 3 h 4 m 5 s gives
    /// "03 : 04 : 05". Zero or negative gives "00 : 00 : 00".
    /// </summary>
    private void ComingTimeFormatFunction(TimeSpan timeSpan, NativeTextSprite text)
    {
        string tempBigDay = string.Empty;
        if (timeSpan.Days < 10)
        {
            tempBigDay = timeSpan.Days + " : ";
        }
        else
        {
            tempBigDay = timeSpan.Days + " : ";
        }

        string tempBigHour = string.Empty;
        if (timeSpan.Hours < 10)
        {
            tempBigHour = "0" + timeSpan.Hours + " : ";
        }
        else
        {
            tempBigHour = timeSpan.Hours + " : ";
        }

        string tempBigMinute = string.Empty;
        if (timeSpan.Minutes < 10)
        {
            tempBigMinute = "0" + timeSpan.Minutes + " : ";
        }
        else
        {
            tempBigMinute = timeSpan.Minutes + " : ";
        }

        string tempBigSecond = string.Empty;
        if (timeSpan.Seconds < 10)
        {
            tempBigSecond = "0" + timeSpan.Seconds;
        }
        else
        {
            tempBigSecond = timeSpan.Seconds + string.Empty;
        }

        if (timeSpan <= TimeSpan.Zero)
        {
            text.text = "00 : 00 : 00";
        }
        else if (timeSpan.Days > 0)
        {
            text.text = tempBigDay + tempBigHour + tempBigMinute;
        }
        else
        {
            text.text = tempBigHour + tempBigMinute + tempBigSecond;
        }
    }

    /// <summary>
    /// The detail view always receives the player's reward. The card's own award changes only when
    /// _state is already Finished, where it shows the player's reward in place of the first-place
    /// one. Chests get a smaller icon scale (0.15) than other awards (0.3).
    /// </summary>
    public void SetMyAward(RaceRewardWrapper rewardData)
    {
        detailView.SetMyReward(rewardData.type, rewardData.amount, rewardData.chestType, rewardData.starsLevel);

        if (_state == RankRaceState.Finished)
        {
            _awardFirst.awardType = rewardData.type;
            _awardFirst.awardValue = rewardData.amount;
            if (rewardData.type == Lantevan.JallaBex.Protocol.Common.AwardType.Chest)
            {
                _awardFirst.chestType = rewardData.chestType;
                _awardFirst.icon.transform.localScale = new Vector3(0.15f, 0.15f, 1);
            }
            else
            {
                _awardFirst.icon.transform.localScale = new Vector3(0.3f, 0.3f, 1);
            }
        }
    }

    /// <summary>
    /// rankNumber is 1-based: rank 1 fills detailView.rewardList[0], so 0 or a rank past the list's
    /// end throws. Chest rewards show their star level and type, and other rewards hide the stars.
    /// </summary>
    public void SetRankAward(int rankNumber, RaceRewardWrapper rewardData)
    {
        RankRewardItemView item = detailView.rewardList[rankNumber - 1];
        item.rankNumber = rankNumber;
        item.award.awardType = rewardData.type;
        item.award.awardValue = rewardData.amount;
        if (rewardData.type == Lantevan.JallaBex.Protocol.Common.AwardType.Chest)
        {
            item.award.icon.transform.localScale = new Vector3(0.1f, 0.1f, 1);
            item.award.chestType = rewardData.chestType;
            item.starsView.count = rewardData.starsLevel;
            item.starsView.type = rewardData.chestType;
            item.starsView.Show();
        }
        else
        {
            item.award.icon.transform.localScale = new Vector3(0.2f, 0.2f, 1);
            item.starsView.Hide();
        }

        // Outside Finished, the rank-1 reward is also copied onto the card's first award, with the
        // same icon scales as SetMyAward.
        if (_state != RankRaceState.Finished && rankNumber == 1)
        {
            _awardFirst.awardType = rewardData.type;
            _awardFirst.awardValue = rewardData.amount;
            if (rewardData.type == Lantevan.JallaBex.Protocol.Common.AwardType.Chest)
            {
                _awardFirst.chestType = rewardData.chestType;
                _awardFirst.icon.transform.localScale = new Vector3(0.15f, 0.15f, 1);
            }
            else
            {
                _awardFirst.icon.transform.localScale = new Vector3(0.3f, 0.3f, 1);
            }
        }
    }

    /// <summary>
    /// The click callback receives an int from the car list view.
    /// </summary>
    public void AddCarItem(CarProfile profile, Action<int> clickEvent)
    {
        detailView.selectCarListView.AddItem(profile, clickEvent);
    }

    /// <summary>
    /// A null profile is ignored and leaves the previous selection.
    /// </summary>
    public void SelectCar(CarProfile profile)
    {
        if (profile != null)
        {
            detailView.SetSelectCarInfo(profile);
            detailView.selectCarListView.selectCarId = profile.typeID;
        }
    }

    public void SetRaceTips(bool isHalfMile, bool noPrompt, bool noNitrous)
    {
        detailView.SetRaceTips(isHalfMile, noPrompt, noNitrous);
    }

    /// <summary>
    /// True shows the lock bar, forces the bottom into its normal layout with the first-place icon,
    /// and hides the rank, time bar and upcoming timer. It also greys every child that answers
    /// ChangeShaderTo. False hides the lock bar and restores the colour shader only. Widgets hidden
    /// by the true branch stay hidden until state is set again.
    /// </summary>
    public bool isLock
    {
        set
        {
            _lockBar.gameObject.SetActive(value);

            if (value)
            {
                _awardFirst.gameObject.SetActive(true);
                _bottomLeftIcon.gameObject.SetActive(true);
                _bottomCaculating.SetActive(false);
                _bottomReward.SetActive(false);
                _bottomNormal.SetActive(true);
                _myRankImage.SetActive(false);
                _currentRank.gameObject.SetActive(false);
                _timeBg.gameObject.SetActive(false);
                _upComingWrapper.SetActive(false);
                _bottomLeftIcon.SetImageRegion(_firstTexture);
                BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                BroadcastMessage("ChangeShaderTo", "JallaBex/UI/SpriteColorZGreater", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Stores the state, forwards it to the detail view, then applies per-state widgets. Caculating
    /// keeps the previous bottom-left image, and Frozen leaves the time bar colour and title text
    /// untouched. Caculating and Finished both zero the main timer.
    /// </summary>
    public RankRaceState state
    {
        set
        {
            _state = value;
            detailView.state = value;
            switch (value)
            {
                case RankRaceState.BeforeRace:
                    _bottomNormal.SetActive(true);
                    _bottomLeftIcon.SetImageRegion(_firstTexture);
                    _timeBg.Color = _timeBarColor[0];
                    _timeTitle.text = StringConfig.GetString("RankEntranceHoldOn");
                    break;
                case RankRaceState.Racing:
                    _bottomNormal.SetActive(true);
                    _bottomLeftIcon.SetImageRegion(_firstTexture);
                    _timeBg.Color = _timeBarColor[0];
                    _timeTitle.text = StringConfig.GetString("RankEntranceTakePart");
                    break;
                case RankRaceState.Caculating:
                    _bottomNormal.SetActive(false);
                    _timeBg.Color = _timeBarColor[1];
                    _time.timeRemain = new TimeSpan(0, 0, 0);
                    _timeTitle.text = StringConfig.GetString("RankEntranceOver");
                    break;
                case RankRaceState.Finished:
                    _bottomNormal.SetActive(false);
                    _bottomLeftIcon.SetImageRegion(_rewardTexture);
                    _timeBg.Color = _timeBarColor[1];
                    _time.timeRemain = new TimeSpan(0, 0, 0);
                    _timeTitle.text = StringConfig.GetString("RankEntranceOver");
                    break;
                case RankRaceState.Frozen:
                    _bottomNormal.SetActive(true);
                    _bottomLeftIcon.SetImageRegion(_firstTexture);
                    break;
            }
            // Only the background image is greyed for Frozen. Unlike isLock, other children keep
            // their shader.
            if (value == RankRaceState.Frozen)
            {
                _imageBG.ChangeShaderTo("DragRacing/GreyScaleZGreater");
            }
            else
            {
                _imageBG.ChangeShaderTo("JallaBex/UI/SpriteColorZGreater");
            }

            // The award and bottom-left icon hide only while Caculating. The reward and my-rank
            // widgets show only when Finished, and the rank text hides for Finished and Frozen.
            // The upcoming timer replaces the time bar only when Frozen.
            _awardFirst.gameObject.SetActive(value != RankRaceState.Caculating);
            _bottomLeftIcon.gameObject.SetActive(value != RankRaceState.Caculating);
            _bottomCaculating.SetActive(value == RankRaceState.Caculating);
            _bottomReward.SetActive(value == RankRaceState.Finished);
            _myRankImage.SetActive(value == RankRaceState.Finished);
            _currentRank.gameObject.SetActive(value != RankRaceState.Finished && value != RankRaceState.Frozen);
            _timeBg.gameObject.SetActive(value != RankRaceState.Frozen);
            _upComingWrapper.SetActive(value == RankRaceState.Frozen);
            // Light grey award text when Finished, black in every other state.
            if (value == RankRaceState.Finished)
            {
                _awardFirst.textValue.textMesh.Color = new Color(0.9f, 0.9f, 0.9f, 1f);
            }
            else
            {
                _awardFirst.textValue.textMesh.Color = new Color(0, 0, 0, 1);
            }
        }
    }

    /// <summary>
    /// The race, view and help callbacks are all held by the detail view, not by the card.
    /// </summary>
    public void SetRaceEvent(Action action)
    {
        detailView.SetRaceEvent(action);
    }

    public void SetViewEvent(Action action)
    {
        detailView.SetViewEvent(action);
    }

    public void SetHelpEvent(Action action)
    {
        detailView.SetHelpEvent(action);
    }
}
