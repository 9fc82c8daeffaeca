/*
 * Drives the end-of-match screen for a player-versus-player race, with the local player on the
 * left and the opponent on the right. Callers set names, avatars, award values, the win flag and
 * button handlers, then call Show. Show first resets every animated part through AniInit, then
 * schedules iTween slides and award counters with staggered delays. Award values are cached in
 * fields and counted up from zero by callbacks that iTween finds by method name on this
 * GameObject. Hide runs the same reset and then deactivates the page.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PVPEndPageView : MonoBehaviour
{	
	[SerializeField]
	private GameObject _avatarBar;

	[SerializeField]
	private GameObject _leftAvatarBar;
	[SerializeField]
	private Sprite     _leftAvatarBarBG;
	[SerializeField]
	private NativeTextSprite _leftPlayerName;

	[SerializeField]
	private GameObject _rightAvatarBar;
	[SerializeField]
	private Sprite     _rightAvatarBarBG;
	[SerializeField]
	private NativeTextSprite _rightPlayerName;

    [SerializeField]
    private TextureRegion TextureAvatarBGWin;

    [SerializeField]
    private TextureRegion TextureAvatarBGLose;

    [SerializeField]
    private GameObject _vsCircleBar;
    [SerializeField]
    private Sprite _vsLine;
    [SerializeField]
    private Sprite _vsPointUp;
    [SerializeField]
    private Sprite _vsPointDown;
    [SerializeField]
    private Sprite _vsCircle;

	[SerializeField]
	private GameObject PrefabAvatarView;
	private AvatarView _leftAvatar;
	private AvatarView _rightAvatar;
	
	/// <summary>
	/// Awards
	/// </summary>
	[SerializeField]
	private GameObject _awardBar;
	
	[SerializeField]
	private GameObject _leftAwardBar;
	[SerializeField]
	private AwardView _leftCurrencyAward;
	[SerializeField]
    private AwardView _leftPointAward;
	[SerializeField]
	private GameObject _rightwardBar;
	[SerializeField]
	private AwardView _rightCurrencyAward;
	[SerializeField]
	private AwardView _rightPointAward;
	
	[SerializeField]
	private GameObject _btnBar;

    [SerializeField]
    private CommonButton _chatShareBtn;
    [SerializeField]
    private CommonButton _clubShareBtn;
    [SerializeField]
    private CommonButton _nextBtn;

    /// <summary>
    /// Targets for the award counters in Show. AniInit zeroes the displayed values but not these
    /// cached copies, so the counters still run up to them.
    /// </summary>
    private int _myCurrencyAwardValue;
    private int _myPointAwardValue;
    private int _oppCurrencyAwardValue;
    private int _oppPointAwardValue;

    /// <summary>
    /// Read by Show to choose between the award sound and the delayed ad submission. It stays false
    /// until isMeWin is set, so a page shown without it takes the loss path.
    /// </summary>
    private bool _isMeWin;

    private void Awake()
    {
        // The point award views always display points, while the currency views get their type
        // from SetCurrencyAward.
        _leftPointAward.awardType = AwardType.Point;
        _rightPointAward.awardType = AwardType.Point;
    }

    public void SetShareToWorldChatEvent(System.Action action)
    {
        // The null check runs at click time, so passing a null action leaves the button with a
        // handler that does nothing.
        _chatShareBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        }
        );
    }

    public void SetShareToClubChatEvent(System.Action action)
    {
        _clubShareBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public void SetNextEvent(System.Action action)
    {
        _nextBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }
    
    /// <summary>
    /// The displayed values are written here too, but Show calls AniInit, which zeroes them, so
    /// what remains on screen comes from the counters animating up to the cached fields.
    /// </summary>
    public void SetCurrencyAward(AwardType myAwardType,int myAwardValue,AwardType oppAwardType,int oppAwardValue)
    {
        _leftCurrencyAward.awardType = myAwardType;
        _leftCurrencyAward.awardValue = myAwardValue;
        _rightCurrencyAward.awardType = oppAwardType;
        _rightCurrencyAward.awardValue = oppAwardValue;

        _myCurrencyAwardValue = myAwardValue;
        _oppCurrencyAwardValue = oppAwardValue;
    }

    public void SetPointAward(int myPointAward, int oppPointAward)
    {
        _leftPointAward.awardValue  = myPointAward;
        _rightPointAward.awardValue = oppPointAward;

        _myPointAwardValue = myPointAward;
        _oppPointAwardValue = oppPointAward;
    }

    /// <summary>
    /// A win gives the left bar the win texture and the right bar the lose texture, and a loss
    /// swaps them. On a loss both backgrounds also get the negative x scale -5.025, which mirrors
    /// them horizontally while keeping the same width factor.
    /// </summary>
    public bool isMeWin {
        set {
            if (value)
            {            
                _leftAvatarBarBG.SetImageRegion(TextureAvatarBGWin);
                _leftAvatarBarBG.transform.localScale = new Vector3(5.025f, 1f, 1f);

                _rightAvatarBarBG.SetImageRegion(TextureAvatarBGLose);
                _rightAvatarBarBG.transform.localScale = new Vector3(5.025f, 1f, 1f);
            }
            else
            {
                _leftAvatarBarBG.SetImageRegion(TextureAvatarBGLose);
                _leftAvatarBarBG.transform.localScale = new Vector3(-5.025f, 1f, 1f);

                _rightAvatarBarBG.SetImageRegion(TextureAvatarBGWin);
                _rightAvatarBarBG.transform.localScale = new Vector3(-5.025f, 1f, 1f);
            }

            _isMeWin = value;
        }
    }

    /// <summary>
    /// Lazily creates the left avatar from the prefab on first read, parents it to the left bar and
    /// places it 60 units right of the bar's origin at z -1. Later reads return the same instance
    /// unless Unity has destroyed it, in which case it is created again.
    /// </summary>
    public AvatarView myAvatar
    {
        get {

            if (_leftAvatar == null)
            {
                _leftAvatar = (GameObject.Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
                _leftAvatar.transform.parent = _leftAvatarBar.transform;
                _leftAvatar.transform.localScale = new Vector3(1f,1f,1f);
                _leftAvatar.transform.localPosition = new Vector3(60f, 0f, -1f);
                _leftAvatar.clip = false;
                _leftAvatar.hasFrame = true;
            }
            
            return _leftAvatar;
        }
    }

    /// <summary>
    /// Same as myAvatar but under the right bar and offset 60 units to the left.
    /// </summary>
    public AvatarView oppAvatar
    {
        get {

            if (_rightAvatar == null)
            {
				_rightAvatar = (GameObject.Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
                _rightAvatar.transform.parent = _rightAvatarBar.transform;
                _rightAvatar.transform.localScale = new Vector3(1f, 1f, 1f);
				_rightAvatar.transform.localPosition = new Vector3( -60f, 0f, -1f);
                _rightAvatar.clip = false;
                _rightAvatar.hasFrame = true;
            }

            return _rightAvatar;
        }
    }

	public string myName
	{
		set{
            // The text is clipped to fit a width of 125 units.
            _leftPlayerName.SetClipTextWithLimitWidth(value, 125f);
		}
	}
	
	public string oppName
	{
		set{
            _rightPlayerName.SetClipTextWithLimitWidth(value, 125f);
		}
	}

	/// <summary>
	/// Stops all running tweens first so that none of them can keep moving a part after it has been
	/// reset. It then parks the avatar bars at x -650 and 650, the award bar at 860 and all three
	/// buttons at local x 650, and zeroes the displayed award values.
	/// </summary>
	private void AniInit()
	{
        iTween.Stop(_leftAvatarBar);
        iTween.Stop(_rightAvatarBar);
        iTween.Stop(_awardBar);

        iTween.Stop(_leftCurrencyAward.gameObject);
        iTween.Stop(_leftPointAward.gameObject);
        iTween.Stop(_rightCurrencyAward.gameObject);
        iTween.Stop(_rightPointAward.gameObject);
        iTween.Stop(_chatShareBtn.gameObject);
        iTween.Stop(_clubShareBtn.gameObject);
        iTween.Stop(_nextBtn.gameObject);

        _leftAvatarBar.transform.localPosition = new Vector3(-650f, 0f, 0f);
        _rightAvatarBar.transform.localPosition = new Vector3(650f, 0f, -1f);
        _awardBar.transform.localPosition = new Vector3(860f, -114.9f, 0f);

        _leftCurrencyAward.awardValue = 0;
        _leftPointAward.awardValue = 0;
        _rightCurrencyAward.awardValue = 0;
        _rightPointAward.awardValue = 0;

        _chatShareBtn.transform.localPosition = new Vector3(650f, 0f, 0f);

        _clubShareBtn.transform.localPosition = new Vector3(650f, 0f, 0f);

        _nextBtn.transform.localPosition = new Vector3(650f, 0f, 0f);
	}

    /// <summary>
    /// Raised through OnValueAnimationStart when the left currency counter starts, which is one
    /// second after Show.
    /// </summary>
    public System.Action onValueAnimationStart { get; set; }

    /// <summary>
    /// iTween calls this by name as the left currency counter's onstart callback.
    /// </summary>
    private void OnValueAnimationStart()
    {
        if (onValueAnimationStart != null)
            onValueAnimationStart();
    }

	/// <summary>
	/// Timeline from the call: the avatar bars spring in over 0 to 0.5 s and the award bar slides
	/// in over 0.5 to 1.0 s. The four counters run over 1.0 to 1.5 s, the buttons arrive in turn at
	/// 2.1, 2.35 and 2.6 s, and on a loss the ad submission happens at 2.5 s.
	/// </summary>
	public void Show()
	{
		// The page must be active before StartCoroutine is called, because Unity cannot start a
		// coroutine on an inactive GameObject.
		gameObject.SetActive(true);
		AniInit();
        _vsCircleBar.SetActive(true);


        iTween.MoveTo(_leftAvatarBar, iTween.Hash("islocal", true, "position", new Vector3(-213.5625f, 0f, 0f), "time", 0.5f,
                                                  "EaseType", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(_rightAvatarBar, iTween.Hash("islocal", true, "position", new Vector3(213.5625f, 0f, -1f), "time", 0.5f,
                                                   "EaseType", iTween.EaseType.easeOutElastic));

        iTween.MoveTo(_awardBar, iTween.Hash("islocal", true, "position", new Vector3(0f, -114.9f, 0f), "time", 0.5f,
                                                "EaseType", iTween.EaseType.easeOutExpo, "delay", 0.5f));

        // Each counter interpolates from 0 to its cached value and sends each step by name to the
        // matching private handler on this GameObject, so renaming a handler silently stops its
        // counter. The tween sits on the award's own GameObject, which is why AniInit stops tweens
        // there.
        iTween.ValueTo(_leftCurrencyAward.gameObject, iTween.Hash("from", 0, "to", _myCurrencyAwardValue, "time", 0.5f, "easetype", iTween.EaseType.linear,
                                                                  "onupdate", "OnMyCurrencyAwardValuepdate", "onupdatetarget", this.gameObject,
                                                                  "delay", 1f,
                                                                  "onstart", "OnValueAnimationStart",
                                                                  "onstarttarget", this.gameObject));

        // This counter and the next two have no onstart callback, so only the left currency
        // counter raises onValueAnimationStart.
        iTween.ValueTo(_leftPointAward.gameObject, iTween.Hash("from", 0, "to", _myPointAwardValue, "time", 0.5f, "easetype", iTween.EaseType.linear,
                                                                      "onupdate", "OnMyPointAwardValuepdate", "onupdatetarget", this.gameObject,
                                                                      "delay", 1f));

        iTween.ValueTo(_rightCurrencyAward.gameObject, iTween.Hash("from", 0, "to", _oppCurrencyAwardValue, "time", 0.5f, "easetype", iTween.EaseType.linear,
                                                                   "onupdate", "OnOppCurrencyAwardValuepdate", "onupdatetarget", this.gameObject,
                                                                   "delay", 1f));

        iTween.ValueTo(_rightPointAward.gameObject, iTween.Hash("from", 0, "to", _oppPointAwardValue, "time", 0.5f, "easetype", iTween.EaseType.linear,
                                                                      "onupdate", "OnOppPointAwardValuepdate", "onupdatetarget", this.gameObject,
                                                                      "delay", 1f));
      
        // The buttons end at x -170, 0 and 170, each starting 0.25 s after the previous one.
        iTween.MoveTo(_chatShareBtn.gameObject, iTween.Hash("islocal", true, "position", new Vector3(-170f, 0f, 0f), "time", 0.5f,
                                                            "EaseType", iTween.EaseType.easeOutExpo, "delay", 1.6f));

        iTween.MoveTo(_clubShareBtn.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, 0f, 0f), "time", 0.5f,
                                                            "EaseType", iTween.EaseType.easeOutExpo, "delay", 1.85f));

        iTween.MoveTo(_nextBtn.gameObject, iTween.Hash("islocal", true, "position", new Vector3(170f, 0f, 0f), "time", 0.5f,
                                                       "EaseType", iTween.EaseType.easeOutExpo, "delay", 2.1f));

        if (_isMeWin)
        {
            AudioController.Play("taskAward");
        }
        else 
        {
            StartCoroutine(ShowPVPAds());
        }
    }

    /// <summary>
    /// Waits 2.5 s of scaled game time so that the submission comes after the buttons have mostly
    /// slid in. Hide deactivates the GameObject, which stops this coroutine if it is still waiting.
    /// </summary>
    private System.Collections.IEnumerator ShowPVPAds()
    {
        yield return new WaitForSeconds(2.5f);

        WatchVideoDialogControl.SubmitPVPResultWithAds();
    }

    /// <summary>
    /// Receives the interpolated integer from iTween on each frame of the counter.
    /// </summary>
    private void OnMyCurrencyAwardValuepdate(int v)
    {
        _leftCurrencyAward.awardValue = v;
    }

    private void OnMyPointAwardValuepdate(int v)
    {
        _leftPointAward.awardValue = v;
    }

    private void OnOppCurrencyAwardValuepdate(int v)
    {
        _rightCurrencyAward.awardValue = v;
    }

    private void OnOppPointAwardValuepdate(int v)
    {
        _rightPointAward.awardValue = v;
    }

    public void Hide()
    {
        // The reset runs while the page is still active, then the VS circle and the page are
        // hidden.
        AniInit();
        _vsCircleBar.SetActive(false);
        gameObject.SetActive(false);
    }
}
