/*
 * Fills a world-map description panel with a flag image, title, subtitle, award groups, a rank
 * line and a countdown. Property setters map a racing type or a status to sprites and visibility.
 * StartTimeCount runs one coroutine at a time that redraws HH:MM:SS each frame until zero, then
 * calls a callback. Setting status stops that coroutine. rankInfoVisible positions the rank block
 * according to whether _spr3Hours is active, so status should be set before rank info.
 */
using Lantevan.Jallabex.Protocol.Race;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapDesPanel : BaseMonoBehaviour
{
    [SerializeField]
    private TextureRegion _textureRegionForGen;
    [SerializeField]
    private TextureRegion _textureRegionForLadder;
    [SerializeField]
    private Sprite _sprFlag;
    [SerializeField]
    private NativeTextSprite _textTitle;
    [SerializeField]
    private NativeTextSprite _textSubtitle;
    [SerializeField]
    private RacingInfoAwardView _viewCoinAward;
    [SerializeField]
    private RacingInfoAwardView _viewPlatformAward;
    [SerializeField]
    private Sprite _spr3Hours;
    [SerializeField]
    private NativeTextSprite _textTimeCount;
    [SerializeField]
    private TouchableObject _touchableObjHelp;
    [SerializeField]
    private GameObject _gameObjCoinAwards;
    [SerializeField]
    private GameObject _gameObjTicketAwards;
    [SerializeField]
    private GameObject _gameObjPlatformAwards;
    [SerializeField]
    private GameObject _gameObjRankInfo;
    [SerializeField]
    private NativeTextSprite _textRankInfoTitle;
    [SerializeField]
    private Sprite _sprAdd;
    [SerializeField]
    private Sprite _sprDelete;
    [SerializeField]
    private NativeTextSprite _textRankInfoSubTitle;
    /// <summary>
    /// Scratch values for the time setter: numeric parts and their two-digit strings.
    /// </summary>
    private int h;
    private string hs;
    private int m;
    private string ms;
    private int s;
    private string ss;
    /// <summary>
    /// Reused by SetDetails to hold the visible award groups in layout order.
    /// </summary>
    private List<GameObject> _itemList = new List<GameObject>();
    private TimeSpan _time;

    private void Awake()
    {
        // A 36x36 touch area centred on the help button.
        _touchableObjHelp.isCustomTouchBounds = true;
        _touchableObjHelp.customBounds = new Rect(-18f, -18f, 36f, 36f);
        // A press stops any running tween and shrinks the button to 0.3. A release tweens it to
        // 0.6 with an elastic ease over one second.
        _touchableObjHelp.SetDownEvent(()=> 
        {
            iTween.Stop(_touchableObjHelp.gameObject);
            _touchableObjHelp.transform.localScale = new Vector3(0.3f,0.3f,1f);
        });
        _touchableObjHelp.SetUpEvent(() =>
        {
            iTween.ScaleTo(_touchableObjHelp.gameObject,iTween.Hash("scale",new Vector3(0.6f,0.6f,1f),"time",1f,"easetype",iTween.EaseType.easeOutElastic));
        });
    }

    public RacingType racingType
    {
        set
        {
            // General and DailyLadder set both the flag and the help click. Other types clear the
            // flag but keep the previous help handler.
            switch (value)
            {
                case RacingType.General:
                    _sprFlag.SetImageRegion(_textureRegionForGen);
                    _touchableObjHelp.SetClickEvent(delegate { HelpCenter.LoadKnockout(); });
                    break;
                case RacingType.DailyLadder:
                    _sprFlag.SetImageRegion(_textureRegionForLadder);
                    _touchableObjHelp.SetClickEvent(delegate { HelpCenter.LoadLadder(); });
                    break;
                default:
                    _sprFlag.SetImageRegionToNull();
                    break;
            }
        }
    }

    public TextureRegion GenericSprite
    {
        set
        {
            // Sets the flag image directly, replacing whatever racingType chose.
            _sprFlag.SetImageRegion(value);
        }
    }

    public string Title
    {
        set
        {
            _textTitle.text = value;
        }
    }

    public string SubTitle
    {
        set
        {
            // The subtitle is limited to a width of 800.
            _textSubtitle.SetTextWithLimitWidth(value, 800f);
        }
    }

    public RacingInfoAwardView CoinAwardView
    {
        get
        {
            return _viewCoinAward;
        }
    }

    public RacingInfoAwardView PlatformAwardView
    {
        get
        {
            return _viewPlatformAward;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public RacingInfoTabView.Status status
    {
        set
        {
            // Any status change stops a running countdown, and StartTimeCount must be called again
            // to resume it.
            StopAllCoroutines();
            // Racing, RacingAndEventHappen and Hurry show _spr3Hours; BeforeRacing, Award and Exit
            // hide it; any other value leaves it as it was.
            switch (value)
            {
                case RacingInfoTabView.Status.BeforeRacing:
                    _spr3Hours.gameObject.SetActive(false);
                    break;
                case RacingInfoTabView.Status.Racing:
                    _spr3Hours.gameObject.SetActive(true);
                    break;
                case RacingInfoTabView.Status.Award:
                    _spr3Hours.gameObject.SetActive(false);
                    break;
                case RacingInfoTabView.Status.RacingAndEventHappen:
                    _spr3Hours.gameObject.SetActive(true);
                    break;
                case RacingInfoTabView.Status.Exit:
                    _spr3Hours.gameObject.SetActive(false);
                    break;
                case RacingInfoTabView.Status.Hurry:
                    _spr3Hours.gameObject.SetActive(true);
                    break;
            }
        }
    }


    private TimeSpan time
    {
        set
        {
            // Uses TimeSpan components, so days are dropped: 1 day 2:05:09 shows "02:05:09".
            h = value.Hours;
            m = value.Minutes;
            s = value.Seconds;
            if (h < 10)
            {
                // Pads single digits: 7 becomes "07", while 12 stays "12".
                hs = "0" + h;
            }
            else
            {
                hs = string.Empty + h;
            }
            if (m < 10)
            {
                ms = "0" + m;
            }
            else
            {
                ms = string.Empty + m;
            }
            if (s < 10)
            {
                ss = "0" + s;
            }
            else
            {
                ss = string.Empty + s;
            }
            _textTimeCount.text = hs + ":" + ms + ":" + ss;
            _time = value;
        }

        get
        {
            return _time;
        }
    }

    IEnumerator RoutineTimeCount(TimeSpan timeSpan, Action endEvent)
    {
        // The end moment is fixed once from the local clock, and the rest is recomputed each
        // frame, so slow frames do not make it drift.
        DateTime endDateTime = DateTime.Now + timeSpan;

        time = timeSpan;
        while (true)
        {
            time = endDateTime - DateTime.Now;
            // On reaching zero the text shows 00:00:00, endEvent fires once and the coroutine
            // ends.
            if (time <= TimeSpan.Zero)
            {
                time = TimeSpan.Zero;
                if (endEvent != null)
                {
                    endEvent();
                }
                break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// A span of zero or less stops any running countdown and fires endEvent at once.
    /// </summary>
    public void StartTimeCount(TimeSpan timeSpan, Action endEvent)
    {
        if (timeSpan <= TimeSpan.Zero)
        {
            StopAllCoroutines();
            this.time = TimeSpan.Zero;
            if (endEvent != null)
            {
                endEvent();
            }
            return;
        }
        // Stops the previous countdown so that only one is updating the text.
        StopAllCoroutines();
        StartCoroutine(RoutineTimeCount(timeSpan, endEvent));
    }

    public void SetHelpEvent(Action helpEvent)
    {
        // Replaces the click handler, including one set by racingType.
        _touchableObjHelp.SetClickEvent(helpEvent);
    }

    public void SetDetails(bool coinVisible, bool ticketVisible, bool platformVisible)
    {
        this._itemList.Clear();
        // Added in the order coin, platform, ticket, which is the left-to-right order on screen.
        if (coinVisible)
        {
            this._itemList.Add(this._gameObjCoinAwards);
        }
        if (platformVisible)
        {
            this._itemList.Add(this._gameObjPlatformAwards);
        }
        if (ticketVisible)
        {
            this._itemList.Add(this._gameObjTicketAwards);
        }
        _gameObjCoinAwards.SetActive(coinVisible);
        _gameObjTicketAwards.SetActive(ticketVisible);
        _gameObjPlatformAwards.SetActive(platformVisible);
        for (int i = 0; i < this._itemList.Count; i++)
        {
            // Each visible group is placed 150 further right. Example: coin hidden, platform and
            // ticket shown puts platform at x 0 and ticket at x 150.
            this._itemList[i].transform.localPosition = new Vector3((float)(150 * i), 45f, -1f);
        }

    }

    public bool rankInfoVisible
    {
        set
        {
            // Hiding only deactivates the block and leaves its position unchanged.
            this._gameObjRankInfo.SetActive(value);
            if (value)
            {
                // With the timer sprite showing, the block sits at x 0; otherwise it moves to x
                // -152.5.
                if (_spr3Hours.gameObject.activeSelf)
                {
                    this._gameObjRankInfo.transform.localPosition = new Vector3(0f, -42.5f, -1f);
                }
                else
                {
                    this._gameObjRankInfo.transform.localPosition = new Vector3(-152.5f, -42.5f, -1f);
                }
            }
        }
    }

    public void SetRankInfo(int rank, int rankChange)
    {
        // A rank of 0 or less hides the block and returns, leaving the markers and subtitle as
        // they were.
        if (rank > 0)
        {
            this._textRankInfoTitle.text = StringConfig.GetString("Ranking") + rank;
            rankInfoVisible = true;
        }
        else
        {
            this.rankInfoVisible = false;
            return;
        }
        // Zero hides both markers and the number. Positive shows the add marker with a green
        // number. Negative shows the delete marker with the red absolute value, so -3 shows "3".
        if (rankChange == 0)
        {
            this._sprDelete.gameObject.SetActive(false);
            this._sprAdd.gameObject.SetActive(false);
            this._textRankInfoSubTitle.gameObject.SetActive(false);
        }
        else if (rankChange > 0)
        {
            this._sprDelete.gameObject.SetActive(false);
            this._sprAdd.gameObject.SetActive(true);
            this._textRankInfoSubTitle.gameObject.SetActive(true);
            this._textRankInfoSubTitle.textMesh.Color = Color.green;
            this._textRankInfoSubTitle.text = rankChange.ToString();
            this.SetRankChangePos();
        }
        else
        {
            this._sprDelete.gameObject.SetActive(true);
            this._sprAdd.gameObject.SetActive(false);
            this._textRankInfoSubTitle.gameObject.SetActive(true);
            this._textRankInfoSubTitle.textMesh.Color = Color.red;
            this._textRankInfoSubTitle.text = (-rankChange).ToString();
            this.SetRankChangePos();
        }
    }
    private void SetRankChangePos()
    {
        // offsetX is the scaled width of the title text plus half the scaled width of _sprDelete.
        // Both markers use it, so the title text must be set first.
        float offsetX = _textRankInfoTitle.MeasureWidth(_textRankInfoTitle.text) * _textRankInfoTitle.transform.localScale.x + this._sprDelete.rectangle.Size.x * this._sprDelete.transform.localScale.x / 2f;
        // Both markers share one spot 4 past offsetX, and the number sits 11.5 past it.
        this._sprDelete.transform.localPosition = new Vector3(offsetX + 4f, -10f, -1f);
        this._sprAdd.transform.localPosition = new Vector3(offsetX + 4f, -10f, -1f);
        this._textRankInfoSubTitle.transform.localPosition = new Vector3(offsetX + 11.5f, -1.5f, -1f);
    }
}
