/*
 * Drives one race event marker on the world map. SetRacingInfo fills its icon, name, touch
 * handlers and tags from a league setting, and the static WorldMapController and WorldMapTouch
 * delegates hooked in Awake show the light circle and pan the map when this league is selected.
 * Show scales the marker in and starts a chain: AniDecorAndIcon hides the decor after the delay,
 * AniBack scales the back in, OnAniBackCompleted shows the name, and RountineAniTags raises the
 * tags or the name tag and starts looping badge bounces. IsInGrey switches between the grey and
 * normal look and gates touch, and StartTimeCount drives the countdown label through TimeLeft.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;

public class WorldEventView : BaseMonoBehaviour
{
    public GameObject PrefabLightCircle;

    [SerializeField]
    private TextureRegion tileRegionAward;
    [SerializeField]
    private TextureRegion tileRegionLost;
    [SerializeField]
    private TextureRegion tileNo1;
    [SerializeField]
    private TextureRegion tileNo2;
    [SerializeField]
    private TextureRegion tileNo3;

    /// <summary>
    /// Light circle component made in Awake; OnSelect, OnUnSelect and ShowLightCircle all show or
    /// hide it.
    /// </summary>
    private WorldEventLightCircleView _lightCircleView;

    [SerializeField]
    private NativeTextSprite textLevel;
    [SerializeField]
    private Sprite raceIcon;
    /// <summary>
    /// Base duration in seconds for the reveal tweens; the name pop-in and the wait before the tags
    /// use half of it.
    /// </summary>
    private float aniTime = 0.5f;

    [SerializeField]
    private GameObject preEvents;
    [SerializeField]
    private GameObject timeZone;
    [SerializeField]
    private NativeTextSprite textLeftTime;
    private Sprite timeTag;
    private Sprite spriteBack;
    /// <summary>
    /// True between a touch down and up on this marker; OnMoveStart uses it to cancel the press
    /// when the map starts dragging.
    /// </summary>
    private bool eventIsSelected = false;

    [SerializeField]
    private GameObject lightContent;
    [SerializeField]
    private GameObject nameTagContent;
    [SerializeField]
    private NativeTextSprite textLevelTag;
    [SerializeField]
    private Sprite spriteNoob48;
    [SerializeField]
    private Sprite spriteNool49;
    [SerializeField]
    private Sprite spriteHalfMile;
    [SerializeField]
    private Sprite spriteHot;
    [SerializeField]
    private TouchableObject mouseEvent;
    [SerializeField]
    private Sprite spriteState;
    [SerializeField]
    private Sprite spriteCup;
    /// <summary>
    /// League ID from SetRacingInfo; OnSelect compares it with the selected league so only the
    /// matching marker reacts.
    /// </summary>
    private int levelId = 0;
    private TimeSpan _timeLeft = new TimeSpan();
    /// <summary>
    /// Design-space corner offsets, rescaled by Camera2D in Awake; OnSelect uses them to clamp how
    /// far the map may pan.
    /// </summary>
    private float originalPosX = -427;
    private float originalPosY = -240;
    /// <summary>
    /// Scratch values used only by the TimeLeft setter to build the countdown text.
    /// </summary>
    private int temp_hour;
    private string tempHour = "";
    private int temp_min;
    private string tempMin = "";
    private int temp_sec;
    private string tempSec = "";
    /// <summary>
    /// Backs IsInGrey; when true, the reveal raises the name tag instead of the feature tags and
    /// Show skips the light circle.
    /// </summary>
    private bool eventIsInLight = false;
    public enum SymbolType
    {
        None,
        Hurry,//匆忙
        Award,
        Lost
    }

    /// <summary>
    /// Tags to raise during the reveal, rebuilt by SetTagInfo; list order sets each tag's
    /// horizontal slot.
    /// </summary>
    private List<Sprite> tags = new List<Sprite>();

    public enum TagStatus
    {
        Null,
        Time,
        Award,
        Over
    }

    private void Awake()
    {
        #region Position
        // The offsets are fitted once here so the later clamping works in the same space as the
        // current screen.
        Vector3 position = new Vector3(originalPosX, originalPosY);
        position = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(position);
        originalPosX = position.x;
        originalPosY = position.y;
        #endregion
        // add watch light circle
        var lightCircle = Instantiate(PrefabLightCircle) as GameObject;
        // Parented to this marker so it moves and scales with it, at a fixed local offset.
        lightCircle.transform.parent = transform;
        lightCircle.transform.localPosition = new Vector3(-7.5f, -20, 1f);
        _lightCircleView = lightCircle.GetComponent<WorldEventLightCircleView>();

        //Register Event

        WorldMapController.delegateOnLeagueSelected += OnSelect;
        // The delegates are static and outlive this object, so OnDestroy removes the same three
        // handlers; without that a destroyed marker would still be called.
        WorldMapController.delegateOnEventUnSelected += OnUnSelect;
        WorldMapTouch.delegateOnMoveStart += OnMoveStart;

        // Children are found by name, so the prefab must contain EventIcon and Back objects that
        // carry Sprite components.
        timeTag = transform.Find("EventIcon").GetComponent<Sprite>();
        spriteBack = transform.Find("Back").GetComponent<Sprite>();

        // 0.7 is the resting scale; touch down enlarges the marker to 0.84, and Show tweens it
        // back to 0.7.
        transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        // Starts in the normal, touchable look, which also hides the name tag and shows the light
        // content.
        IsInGrey = false;
    }

    void OnDestroy()
    {
        //Unregister Event
        WorldMapController.delegateOnLeagueSelected -= OnSelect;
        // Must match the registrations in Awake one for one.
        WorldMapController.delegateOnEventUnSelected -= OnUnSelect;
        WorldMapTouch.delegateOnMoveStart -= OnMoveStart;
    }

    /// <summary>
    /// Write-only. Both badges are hidden first, so each value shows at most one of them; Award and
    /// Lost share the state badge and differ only in the cup image.
    /// </summary>
    public SymbolType SetSymbolType
    {
        set
        {
            spriteHot.gameObject.SetActive(false);
            spriteState.gameObject.SetActive(false);
            switch (value)
            {
                case SymbolType.None:
                    break;
                case SymbolType.Hurry:
                    spriteHot.gameObject.SetActive(true);
                    break;
                case SymbolType.Award:
                    spriteState.gameObject.SetActive(true);
                    spriteCup.SetImageRegion(tileRegionAward);
                    break;
                case SymbolType.Lost:
                    spriteState.gameObject.SetActive(true);
                    spriteCup.SetImageRegion(tileRegionLost);
                    break;
            }
        }
    }

    public void SetRacingInfo(LeagueSetting setting)
    {
        levelId = setting.LeagueID;
        // Unknown race types clear the icon rather than keep an earlier one.
        switch (setting.Type)
        {
            case RacingType.General:
                raceIcon.SetImageRegion(tileNo1);
                break;
            case RacingType.DailyLadder:
                raceIcon.SetImageRegion(tileNo3);
                break;
            case RacingType.SuperLadder:
                raceIcon.SetImageRegion(tileNo2);
                break;
            default:
                raceIcon.SetImageRegionToNull();
                break;
        }
        textLevel.text = setting.LeagueNameKey;

        #region 点击
        // Pressing enlarges the marker and copies the racing info panel's open state into its
        // flag; release restores the scale and clears that flag.
        mouseEvent.SetDownEvent(delegate
        {
            eventIsSelected = true;

            transform.localScale = new Vector3(0.84f, 0.84f, 1f);
            DetectIsFromEvent();
            return false;
        });

        mouseEvent.SetUpEvent(delegate
        {
            eventIsSelected = false;
            transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            SetIsFromEventBack();
        });

        mouseEvent.SetClickEvent(delegate
        {
            // The click uses the captured setting's type and the stored levelId, with 0 as the
            // last argument.
            WorldMapController.SelectEvent(setting.Type, levelId, 0);
        });
        #endregion

        //Tag status
        for (int i = 0; i < 6; i++)
        {
            // Checks tiers 0 to 5. The first tier awaiting award whose start time has passed sets
            // Award and ends the scan; every other tier sets Null. For example, tier 0 awaiting
            // award with a start an hour ago gives Award at i = 0.
            if (setting.GetTierSetting(i).Status == RacingStatus.ToAward)
            {
                if (setting.GetTierSetting(i).StartTime - DateTime.Now > TimeSpan.Zero)
                {
                    SetTimeTagStatus = TagStatus.Null;
                }
                else
                {
                    SetTimeTagStatus = TagStatus.Award;
                    break;
                }
            }
            else
            {
                SetTimeTagStatus = TagStatus.Null;
            }
        }
        // The leagues carry no noob or new flag, so only the half-mile tag can show.
        bool isHalfMile =setting.MaxRaceLen == RacingLen.HalfMile;
        SetTagInfo(false, isHalfMile, false);

    }

    /// <summary>
    /// Reacts only for the selected league: it re-syncs the panel flag, shows the light circle and
    /// plays a sound, then pans the parent map toward this marker within the map bounds.
    /// </summary>
    private void OnSelect(LeagueSetting info)
    {
        if (levelId != info.LeagueID)
            return;

        DetectIsFromEvent();
        SetIsFromEventBack();

        _lightCircleView.Show();
        AudioController.Play("raceEventSelect");
        float posX = 0;
        float posY = 0;
        // The target is the negated, parent-scaled local position; Y also adds 58.5 and subtracts
        // 10 times the parent Y scale. For example, local (100, 50) at parent scale 1 gives (-100,
        // -1.5).
        posX = -transform.localPosition.x * transform.parent.localScale.x;
        posY = 58.5f - 10 * transform.parent.localScale.y - transform.localPosition.y * transform.parent.localScale.y;
        Rectangle rectangle = transform.parent.GetComponent<Rectangle>();
        Rect rect = rectangle.LossyBounds;
        // These clamps keep the map inside its LossyBounds relative to the fitted corner. For
        // example, a width of 1000 with originalPosX -427 limits posX to between -73 and 73.
        if (posX > (rect.width / 2 - -originalPosX))
        {
            posX = (rect.width / 2 - -originalPosX);
        }
        if (posX < (-originalPosX - rect.width / 2))
        {
            posX = (-originalPosX - rect.width / 2);
        }
        if (posY > (rect.height / 2 - -originalPosY))
        {
            posY = (rect.height / 2 - -originalPosY);
        }
        if (posY < (-originalPosY - rect.height / 2))
        {
            posY = (-originalPosY - rect.height / 2);
        }

        // The 0.5 s tween moves the parent map, not this marker.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("islocal", true, "position",
            new Vector3(posX, posY, transform.parent.localPosition.z),
            "time", 0.5f));
    }

    private void OnUnSelect()
    {
        _lightCircleView.Hide();
    }

    /// <summary>
    /// A drag that starts while this marker is pressed cancels the press: it clears the panel flag,
    /// drops the selection and sends an up so the up handler restores the scale.
    /// </summary>
    private void OnMoveStart(TouchWrapper touch)
    {
        if (eventIsSelected)
        {
            SetIsFromEventBack();
            WorldMapController.UnSelectEvent();
            mouseEvent.NotifyUp(touch);
        }
    }

    /// <summary>
    /// The call order fixes each tag's slot in the reveal: noob first, then half-mile, then new.
    /// </summary>
    private void SetTagInfo(bool is48NoobLeague, bool isHalfMile, bool isNew)
    {
        tags.Clear();

        if(is48NoobLeague)
            tags.Add(spriteNoob48);

        if(isHalfMile)
            tags.Add(spriteHalfMile);

        if(isNew)
            tags.Add(spriteNool49);
    }

    void DetectIsFromEvent()
    {
        // The path is relative to the grandparent, so the marker must sit two levels below the
        // object that holds BottomRegionFit/RacingInfoPanel.
        RacingInfoPanelView racingInfoPanelView = transform.parent.parent.Find("BottomRegionFit/RacingInfoPanel").GetComponent<RacingInfoPanelView>();
        if (racingInfoPanelView.gameObject.activeSelf)
            racingInfoPanelView.IsSeleted = true;
        else
        {
            racingInfoPanelView.IsSeleted = false;
        }
    }

    void SetIsFromEventBack()
    {
        RacingInfoPanelView racingInfoPanelView = transform.parent.parent.Find("BottomRegionFit/RacingInfoPanel").GetComponent<RacingInfoPanelView>();
        racingInfoPanelView.IsSeleted = false;
    }

    //==============Label time func==================//

    public void StartTimeCount(TimeSpan timeLeft, Action action = null)
    {
        StartCoroutine(RoutineTimeCount(timeLeft, action));
    }

    /// <summary>
    /// Remaining time comes from real elapsed time since the start, not from counting waits. For
    /// example, 10 s with 3.2 s elapsed shows 00:00:06. The label finishes at zero, and the action
    /// runs once afterward.
    /// </summary>
    IEnumerator<object> RoutineTimeCount(TimeSpan timeSpan, Action action)
    {
        TimeSpan copyTimeSpan = timeSpan;
        float startTime = Time.realtimeSinceStartup;

        TimeLeft = timeSpan;
        while (TimeLeft > TimeSpan.Zero)
        {
            yield return new WaitForSeconds(1);
            TimeLeft = copyTimeSpan.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - startTime));
        }

        TimeLeft = TimeSpan.Zero;

        if (action != null)
            action();
    }

    /// <summary>
    /// Setting reformats the label as hh:mm:ss with two-digit padding. Days are dropped, so 1 day 2
    /// h shows 02:00:00.
    /// </summary>
    public TimeSpan TimeLeft
    {
        get { return _timeLeft; }
        set
        {
            temp_hour = value.Hours;
            temp_min = value.Minutes;
            temp_sec = value.Seconds;
            if (temp_hour < 10)
                tempHour = "0" + temp_hour;
            else
                tempHour = "" + temp_hour;
            if (temp_min < 10)
                tempMin = "0" + temp_min;
            else
                tempMin = "" + temp_min;
            if (temp_sec < 10)
                tempSec = "0" + temp_sec;
            else
                tempSec = "" + temp_sec;

            textLeftTime.text = tempHour + ":" + tempMin + ":" + tempSec;
            _timeLeft = value;
        }
    }

    //==============Label time func==================//

    public TagStatus SetTimeTagStatus
    {
        set
        {
            switch (value)
            {
                case TagStatus.Null:
                    break;
                case TagStatus.Award:
                case TagStatus.Over:
                    break;
                case TagStatus.Time:
                    break;
            }
        }
    }

    /// <summary>
    /// Scales an object in from half width over aniTime.
    /// </summary>
    void AniTag(GameObject go)
    {
        iTween.ScaleFrom(go, iTween.Hash("islocal", true, "scale", new Vector3(0.5f, 1, 1), "time", aniTime));
    }

    /// <summary>
    /// Scales the back and the touch area in from half width; only the back's tween calls
    /// OnAniBackCompleted, which continues the reveal chain.
    /// </summary>
    void AniBack()
    {
        spriteBack.gameObject.SetActive(true);
        mouseEvent.gameObject.SetActive(true);

        iTween.ScaleFrom(spriteBack.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0.5f, 1, 1), "time", aniTime, "oncomplete", "OnAniBackCompleted", "oncompletetarget", gameObject));
        iTween.ScaleFrom(mouseEvent.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0.5f, 1, 1), "time", aniTime));
    }

    void OnAniBackCompleted()
    {
        textLevel.gameObject.SetActive(true);
        // The name pops in from zero scale in half of aniTime, and RountineAniTags waits the same
        // half before raising the tags.
        iTween.ScaleFrom(textLevel.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0, 0, 1), "time", aniTime / 2));

        StartCoroutine(RountineAniTags());
    }

    IEnumerator<object> RountineAniTags()
    {
        yield return new WaitForSeconds(aniTime / 2);

        // Grey markers raise the name tag. Other markers raise each tag in turn from y 8 to y 31,
        // 0.1 s apart, in slots 29 apart starting at x -15; for example, the second tag ends at
        // (14, 31).
        if (eventIsInLight)
        {
            nameTagContent.SetActive(true);
            nameTagContent.transform.localPosition = new Vector3(10.5f, 8, 0);
            iTween.MoveTo(nameTagContent, iTween.Hash("islocal", true, "position",
                new Vector3(10.5f, 31, 0),
                "time", 0.1f));
        }
        else
        {
            for (int i = 0; i < tags.Count; i++)
            {
                tags[i].gameObject.SetActive(true);
                tags[i].transform.localPosition = new Vector3(-15 + 29 * i, 8, 0.1f * i);
                iTween.MoveTo(tags[i].gameObject, iTween.Hash("islocal", true, "position",
                new Vector3(-15 + 29 * i, 31, 0.1f * i),
                "time", 0.1f));
                yield return new WaitForSeconds(0.1f);
            }
        }

        // Badges activated by SetSymbolType start their endless bounce loops here; the loops stop
        // only when this object is disabled or destroyed.
        if (spriteCup.gameObject.activeInHierarchy)
        {
            spriteCup.transform.localPosition = new Vector3(4.5f, 0, -1);
            StartCoroutine(RountineAniCup());
        }
        if (spriteHot.gameObject.activeInHierarchy)
        {
            spriteHot.transform.localPosition = new Vector3(-73.5f, 35.5f, -10);
            StartCoroutine(RountineAniHurry());
        }
    }

    /// <summary>
    /// Each 3.7 s cycle lifts the cup to y 8 at scale 0.96 in 0.2 s, then bounces it back to y 0 at
    /// scale 0.8 in 0.5 s; the bounce runs inside the 3.5 s wait.
    /// </summary>
    IEnumerator<object> RountineAniCup()
    {
        while (true)
        {
            iTween.MoveTo(spriteCup.gameObject, iTween.Hash("islocal", true, "position", new Vector3(4.5f, 8, -1),
                "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
            iTween.ScaleTo(spriteCup.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0.96f, 0.96f, 1),
                "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(spriteCup.gameObject, iTween.Hash("islocal", true, "position", new Vector3(4.5f, 0, -1),
                "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.ScaleTo(spriteCup.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0.8f, 0.8f, 1),
                "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(3.5f);
        }
    }

    /// <summary>
    /// Same cycle as the cup loop, lifting from y 35.5 to y 49.5 and scaling from 1.68 to 1.4.
    /// </summary>
    IEnumerator<object> RountineAniHurry()
    {
        while (true)
        {
            iTween.MoveTo(spriteHot.gameObject, iTween.Hash("islocal", true, "position", new Vector3(-73.5f, 49.5f, -10),
            "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
            iTween.ScaleTo(spriteHot.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1.68f, 1.68f, 1),
                "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(spriteHot.gameObject, iTween.Hash("islocal", true, "position", new Vector3(-73.5f, 35.5f, -10),
            "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.ScaleTo(spriteHot.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1.4f, 1.4f, 1),
                "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(3.5f);
        }
    }

    /// <summary>
    /// Places the marker at zero scale and tweens it to 0.7 over 1.5 s after delaySeconds, while
    /// AniDecorAndIcon starts the reveal after the same delay; OnShowStart plays the appear sound
    /// when the tween starts.
    /// </summary>
    public void Show(Vector3 localPosition, float delaySeconds, bool showLightCircle, bool showLightCircle2Times = false)
    {
        StartCoroutine(AniDecorAndIcon(delaySeconds));

        transform.localPosition = localPosition;
        transform.localScale = new Vector3(0, 0, 1);

        //Update Icon
        iTween.ScaleTo(gameObject, iTween.Hash("delay", delaySeconds, "scale", new Vector3(0.7f, 0.7f, 1), "onstart", "OnShowStart", "islocal", true, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));

        // show next light circle
        if (!eventIsInLight && showLightCircle)
            StartCoroutine(ShowLightCircle(delaySeconds, showLightCircle2Times));
    }

    void OnShowStart()
    {
        AudioController.Play("eventAppear");
    }

    /// <summary>
    /// Hides the decor and tags first so that AniBack and the later steps can reveal them;
    /// meanwhile the time tag slides in from its offset.
    /// </summary>
    IEnumerator<object> AniDecorAndIcon(float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);

        spriteBack.gameObject.SetActive(false);
        mouseEvent.gameObject.SetActive(false);
        textLevel.gameObject.SetActive(false);
        spriteNoob48.gameObject.SetActive(false);
        spriteNool49.gameObject.SetActive(false);
        spriteHalfMile.gameObject.SetActive(false);
        nameTagContent.SetActive(false);

        iTween.MoveFrom(timeTag.gameObject,
            iTween.Hash("islocal", true, "position",
                new Vector3(-40f, 19.5f, -6f),
                "time", aniTime));

        AniBack();
    }

    /// <summary>
    /// The flag is set before the wait; the circle appears 0.5 s after the marker's scale tween is
    /// due to begin and hides 2 s later.
    /// </summary>
    IEnumerator<object> ShowLightCircle(float delaySeconds, bool showLightCircle2Times)
    {
        _lightCircleView.IsLimitedEvent = showLightCircle2Times;
        yield return new WaitForSeconds(delaySeconds + 0.5f);

        _lightCircleView.Show();

        yield return new WaitForSeconds(2);

        _lightCircleView.Hide();
    }

    /// <summary>
    /// True shows the name tag, hides the light content, blocks touch and broadcasts the grey
    /// shader to the children; false restores the normal shader and touch. Both branches set the
    /// text to white.
    /// </summary>
    public bool IsInGrey
    {
        set
        {
            eventIsInLight = value;

            nameTagContent.SetActive(value);
            lightContent.SetActive(!value);

            mouseEvent.isTouchAble = !value;
            if (value)
            {
                BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                textLevel.textMesh.Color = Color.white;
                textLevelTag.textMesh.Color = Color.white;
            }
            else
            {
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                textLevel.textMesh.Color = Color.white;
                textLevelTag.textMesh.Color = Color.white;
            }

        }
        get
        {
            return eventIsInLight;
        }
    }

    /// <summary>
    /// Write-only; for example, 3 sets the level tag to LEVEL 3.
    /// </summary>
    public int NewRaceNumber
    {
        set
        {
            textLevelTag.text = "LEVEL " + value;
        }
    }
}
