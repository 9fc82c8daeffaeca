/*
 * Shows a league result dialog. Setup fills in the rank badge, the award amounts and the car info,
 * then picks either a reward-button layout or a chest layout; Show then runs a chained animation.
 * OnShow fades the mask in. When the fade completes, AniDialog slides the dialog down. When the
 * slide completes, AniRollNumber counts both awards up from zero and stamps the rank bar in. Setup
 * must run before Show, because the roll targets come from the _currencyValue and _pointValue that
 * Setup stores. While the dialog is shown, BackController.isEnable stays false; OnHide and
 * OnDestroy set it back to true.
 */
using UnityEngine;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class LeagueAwardDialog : IDialog
{
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

	/// <summary>
	/// Ranks 1 to 3 are shown as an image region taken from TextRankImages; higher ranks use the
	/// two text fields below instead.
	/// </summary>
	[SerializeField]
	private Sprite _rankImage;
	/// <summary>
	/// Indexed by rank minus one, so it needs at least three entries to cover ranks 1 to 3.
	/// </summary>
	[SerializeField]
	private TextureRegion[] TextRankImages;
	[SerializeField]
	private NativeTextSprite _rankTab;
	[SerializeField]
	private NativeTextSprite _rankText;

	[SerializeField]
	private AwardView _currencyAward;

	[SerializeField]
	private AwardView _pointAward;

	[SerializeField]
	private BrandLogoView _carLogo;

	[SerializeField]
	private NativeTextSprite _carType;

	[SerializeField]
	private CommonButton _rewardBtn;

	[SerializeField]
	private GameObject _rankBar;

	[SerializeField]
	private ParticleSystem _effect;

	[SerializeField]
	private GameObject _chestBoxAnchor;

	[SerializeField]
	private GameObject PrefabCbv;

	/// <summary>
	/// Created from PrefabCbv on the first chest setup and reused by later Setup calls.
	/// </summary>
	private ChestBoxView _cbxView;

	[SerializeField]
	private CommonButton _stockBtn;
	[SerializeField]
	private CommonButton _openBtn;
	[SerializeField]
	private GameObject _dealBtn;
	[SerializeField]
	private GameObject _awardBar;
	[SerializeField]
	private GameObject _effectWin;

	
	/// <summary>
	/// Targets for the roll animation; the award views themselves are reset to zero until the roll
	/// runs.
	/// </summary>
	private int _currencyValue;
	private int _pointValue;
	
	private void Awake()
	{
		// The handler returns true for every press on the mask.
		_mask.touchableObject.SetDownEvent(() => true);
	}

	private void OnDestroy()
	{
		// Restores the back control if the dialog is destroyed while shown, since OnShow turned it
		// off.
		BackController.isEnable = true;
	}
	
	
	public void Setup(LeagueAwardDialogSetting setting)
	{
		// rank has only a setter; it chooses between the image badge and the ordinal text and lays
		// out whichever is used.
		rank = setting.rank;


		SetAward(setting.currencyAwardType, setting.currencyAward, setting.pointAward);
		SetCarInfo(setting.carLogoName, setting.carType);
		SetRewardEvent(setting.onReward);

		// SetState runs after SetRewardEvent, and in chest mode it hides the reward button that
		// was just wired.
		SetState (setting);
		
		// Parks the rank bar hidden, four times larger and 200 units lower, so RoutineAniRankBar
		// can shrink and move it to the centre like a stamp.
		_rankBar.transform.localScale = new Vector3(4f, 4f, 1);
		_rankBar.transform.localPosition = Camera2D.instance.FitPosition(new Vector3(0f, -200f, 0f));
		_rankBar.SetActive(false);
	}
	
	// --------------------------------------------------- life cycle

	private int rank
	{
		set
		{
			// Ranks of zero and below also take the image path, where the image region is cleared
			// instead of indexed.
			_rankImage.gameObject.SetActive(value <= 3);
			_rankText.gameObject.SetActive(value > 3);
			_rankTab.gameObject.SetActive (value > 3);
			if(value <= 3) {
				if(value <= 0)
					_rankImage.SetImageRegionToNull();
				else
					_rankImage.SetImageRegion(TextRankImages[value-1]);
			}
			else {
				// tens only chooses the text scale further down; lastDigit and value % 100 choose
				// the suffix.
				int lastDigit = value%10;
				int tens = value/10;

				_rankText.text = value.ToString();

				// The value % 100 checks make 11, 12 and 13 (and 111, 212 and so on) take "th";
				// for example 22 gives "nd" but 112 gives "th".
				if(lastDigit == 1) {
					if(value % 100 == 11) {
						_rankTab.text = "th";
					}
					else {
						_rankTab.text = "st";
					}
				}
				else if(lastDigit == 2) {
					if(value % 100 == 12) {
						_rankTab.text = "th";
					}
					else {
						_rankTab.text = "nd";
					}
				}
				else if(lastDigit == 3) {
					if(value % 100 == 13) {
						_rankTab.text = "th";
					}
					else {
						_rankTab.text = "rd";
					}
				}
				else {
					_rankTab.text = "th";
				}

				// Here tens is never below 1 for 4 to 9? No: tens is 0 for 4 to 9, giving 0.5. 10 to 99
				// gives 0.4, 100 to 999 gives 0.3, and 1000 and up gives 0.2.
				if(tens < 1)
					_rankText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				else if(tens < 10)
					_rankText.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
				else if(tens < 100)
					_rankText.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
				else
					_rankText.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
			}
		}
	}

	/// <summary>
	/// Chest awards replace the reward button and award bar with a chest view and the deal button;
	/// every other award type shows the reward button and bar.
	/// </summary>
	private void SetState(LeagueAwardDialogSetting setting) {
		if (setting.currencyAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Chest) {
			_chestBoxAnchor.SetActive(true);
			_dealBtn.SetActive(true);
			_rewardBtn.gameObject.SetActive(false);
			_awardBar.SetActive(false);

			if(_cbxView == null) {
				// The null check means only one chest view is ever instantiated, however often
				// Setup runs.
				_cbxView = (Instantiate(PrefabCbv) as GameObject).GetComponent<ChestBoxView>();
			}


			_cbxView.transform.parent = _chestBoxAnchor.transform;
			_cbxView.transform.localPosition = new Vector3(0f, 0f, 0f);
			// Parented under the anchor, reset to its origin and shown at 0.8 scale.
			_cbxView.transform.localScale = new Vector3(0.8f, 0.8f, 0f);

			_cbxView.chestType = setting.chestType;

		}
		else {
			_rewardBtn.gameObject.SetActive(true);
			_awardBar.SetActive(true);
			_chestBoxAnchor.SetActive(false);
			_dealBtn.SetActive(false);
		}
	}

	
	/// <summary>
	/// Only stores the targets and zeroes the displayed values, which AniRollNumber later counts
	/// up. The point view is always set to AwardType.Point.
	/// </summary>
	private void SetAward(AwardType currencyAwardType, int currencyAward, int pointAward)
	{
		_currencyAward.awardType = currencyAwardType;
		_currencyValue = currencyAward;
		_currencyAward.awardValue = 0;
		
		_pointAward.awardType = AwardType.Point;
		_pointValue = pointAward;
		_pointAward.awardValue = 0;


	}
	
	private void SetCarInfo(string carLogoName, string carType)
	{
		_carLogo.logoName = carLogoName;
		_carType.text = carType;
	}
	
	private void SetRewardEvent(System.Action action)
	{
		// The callback runs first and the dialog hides after it; a null action just hides.
		_rewardBtn.touchableObject.SetClickEvent(() => 
		                                         {
			if(action != null)
				action();
			Hide();
		}
		                                         );
	}

	/// <summary>
	/// Unlike the reward button, the stock and open buttons leave the dialog open after their
	/// callback.
	/// </summary>
	public void SetStockEvent(System.Action action) {
		_stockBtn.touchableObject.SetClickEvent(() => 
		                                        {
			if(action != null)
				action();
		}
		                                        );
	}

	public void SetOpenEvent(System.Action action) {
		_openBtn.touchableObject.SetClickEvent(() => 
		                                       {
			if(action != null)
				action();
			
		}
		                                       );
	}
	
	// --------------------------------------------------- show

	
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		// Stops any tween still moving the dialog from an earlier show, then places it 500 units
		// above the centre.
		iTween.Stop(_dialog);
		
		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 500, -1));
		_dialog.transform.localPosition = pos;
		
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		// The mask alpha rises from 0 to 0.902 over half a second through OnMaskUpdate, then
		// AniDialog starts.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", (int)0,
			"to", (float)0.902f,
			"time", (float)0.5f,
			"onupdate", "OnMaskUpdate",
			"oncomplete", "AniDialog"
			));
		
		// The back control stays off until OnHide or OnDestroy.
		BackController.isEnable = false;
	}
	
	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	private void AniDialog()
	{
		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 0, -1));
		// Drops the dialog to the centre with an elastic ease, then calls AniRollNumber on this
		// object.
		iTween.MoveTo(_dialog, iTween.Hash(
			"position", pos,
			"islocal", true,
			"time", (float)0.5f,
			"easetype", iTween.EaseType.easeOutElastic,
			"oncompletetarget", gameObject,
			"oncomplete", "AniRollNumber"
			));
	}
	
	// roll currency and point number
	private void AniRollNumber()
	{

		// Both counters and the rank bar start together; for example, a currency award of 500 is
		// shown rising from 0 to 500 over 0.5 seconds.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", (int)0,
			"to", _currencyValue,
			"time", (float)0.5f,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnCurrencyUpdate"
			));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", (int)0,
			"to", _pointValue,
			"time", (float)0.5f,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnPointUpdate"
			));
		
		AniRankBar();
	}
	
	private void OnCurrencyUpdate(int n)
	{
		_currencyAward.awardValue = n;
	}
	
	private void OnPointUpdate(int n)
	{
		_pointAward.awardValue = n;
	}
	
	private void AniRankBar()
	{
		_rankBar.SetActive(true);
		// OnHide stops this coroutine through StopAllCoroutines.
		StartCoroutine(RoutineAniRankBar());
	}
	
	IEnumerator RoutineAniRankBar()
	{
		// The scale and move tweens run together over 0.25 seconds, undoing the 4x scale and -200
		// offset set in Setup.
		iTween.ScaleTo(_rankBar, iTween.Hash(
			"islocal", true,
			"scale", Vector3.one,
			"time", 0.25f,
			"EaseType", iTween.EaseType.easeOutBounce));

		Vector3 pos = Camera2D.instance.FitPosition(Vector3.zero);
		iTween.MoveTo(_rankBar, iTween.Hash(
			"islocal", true,
			"position", pos,
			"time", 0.25f,
			"EaseType", iTween.EaseType.easeOutBounce));

		// The sound and particles start 0.1 seconds in, before the 0.25 second stamp tween ends.
		yield return new WaitForSeconds(0.1f);
		AudioController.Play ("gaizhang");
		_effect.Play();
	}
	
	// --------------------------------------------------- hide
	
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog);
		
		_effect.Stop();
		// Ends RoutineAniRankBar if it has not yet reached its sound and effect.
		StopAllCoroutines();
		gameObject.SetActive(false);
		BackController.isEnable = true;
	}
	
	// --------------------------------------------------- interface
	
	public bool isVisible()
	{
		// Uses activeInHierarchy, so this is false whenever a parent object is inactive as well.
		return gameObject.activeInHierarchy;
	}
}
