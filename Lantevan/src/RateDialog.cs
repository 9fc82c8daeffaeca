/*
 * A rating prompt with rate, later and no buttons. Setup takes a RateDialogSetting and binds each
 * button to its callback followed by Hide. It also shows or hides the award and moves the rate
 * label to match. OnShow scales the panel in from zero and fades the mask to 0.7 alpha; OnHide
 * stops the tween and deactivates.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class RateDialog : IDialog {
	[SerializeField]private RGBARectangle _mask;
	[SerializeField]private Sprite _dialog;
	[SerializeField]private CommonButton _rateButton;
	[SerializeField]private CommonButton _laterButton;
	[SerializeField]private CommonButton _noButton;
	[SerializeField]private NativeTextSprite _description;
	[SerializeField]private NativeTextSprite _rateBtnLabel;
	[SerializeField]private AwardView _award;
	[SerializeField]private GameObject PrefabRateBtnEffect;
	private GameObject _rateBtnEffect;
	
	void Awake(){
		_mask.touchableObject.SetDownEvent(delegate() {
			return true;
		});
		_description.SetTextWithLimitWidth(StringConfig.GetString("RateDescribe"), 275f);
		_rateBtnEffect = Instantiate(PrefabRateBtnEffect) as GameObject;
		_rateBtnEffect.transform.parent = _dialog.transform;
		// The button effect is parented to the panel so it scales in with it during OnShow.
		_rateBtnEffect.transform.localScale = new Vector3(100f, 105f, 1f);
		_rateBtnEffect.transform.localPosition = new Vector3(0, -10.3f, -4f);
	}
	
	private void SetRateEvent(Action onRate){
		// The callback runs before Hide, and a null callback only hides the dialog.
		_rateButton.touchableObject.SetClickEvent(delegate() {
			if(onRate != null)
				onRate();
			Hide();
		});
	}
	
	private void SetLaterEvent(Action onLater){
		_laterButton.touchableObject.SetClickEvent(delegate() {
			if(onLater != null)
				onLater();
			Hide();
		});
	}
	
	private void SetNoEvent(Action onNo){
		_noButton.touchableObject.SetClickEvent(delegate() {
			if(onNo != null)
				onNo();
			Hide();
		});
	}
	
	public void Setup(RateDialogSetting setting){
		SetRateEvent(setting.onRate);
		SetLaterEvent(setting.onLater);
		SetNoEvent(setting.onNo);
		// The award type and value are set even when the award is hidden.
		showAward = setting.showAward;
		SetAward(setting.awardType, setting.awardValue);
	}
	
	/// <summary>
	/// With an award, the label shrinks to 0.8 and moves left to make room; without one, it returns
	/// to full scale at x 100.
	/// </summary>
	private bool showAward{
		set{
			_award.gameObject.SetActive(value);
			if(value){
				_rateBtnLabel.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				_rateBtnLabel.transform.localPosition = new Vector3(58.2f, -13.2f, -2f);
			}
			else{
				_rateBtnLabel.transform.localScale = new Vector3(1f, 1f, 1f);
				_rateBtnLabel.transform.localPosition = new Vector3(100f, -11.3f, -2f);
			}
		}
	}

	private void SetAward(AwardType awardType, int awardValue){
		_award.awardType = awardType;
		_award.awardValue = awardValue;
	}
	
	protected override void OnShow(){
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// The mask fades from 0 to 0.7 over 0.2 s through OnMaskUpdate, in step with the panel
		// scale.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
		
	}
	
	private void OnMaskUpdate(float alpha){
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}

	protected override void OnHide(){
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
	
	public bool isVisible(){
		return gameObject.activeInHierarchy;
	}
}

/// <summary>
/// Passed to RateDialog.Setup. The defaults hide the award (type Gold, value 0), and each callback
/// left null makes its button only close the dialog.
/// </summary>
public class RateDialogSetting{
	public Action onRate;
	public Action onLater;
	public Action onNo;
	public bool showAward = false;
	public AwardType awardType = AwardType.Gold;
	public int awardValue = 0;
}
