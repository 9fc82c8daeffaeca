/*
 * Drives one tutorial task row through four states: claimable, claimed, locked and go. Setting
 * status toggles the highlight background, title, check box and both buttons. It also greys out or
 * restores whichever button is shown, starts or stops a looping highlight pulse, and applies a
 * gradient to the title text. The reward amount and currency icon are set separately through
 * SetAward, and the caller attaches the claim and go click handlers.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class TutorialTaskItemView : MonoBehaviour
{
	[SerializeField]
	private Sprite _bgHighLight;
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private Sprite _checkBox;
	[SerializeField]
	private TextureRegion TextureGold;
	[SerializeField]
	private TextureRegion TextureDollar;
	[SerializeField]
	private Sprite _currencyIcon;
	[SerializeField]
	private NativeTextSprite _currencyValue;
	[SerializeField]
	private CommonButton _claimBtn;
	[SerializeField]
	private NativeTextSprite _claimBtnLabel;
	[SerializeField]
	private Sprite _claimBtnHighLight;
	[SerializeField]
	private CommonButton _goBtn;
	[SerializeField]
	private Sprite _goBtnHighLight;

	public enum Status
	{
		Claim = 0,
		Claimed = 1,
		Lock = 2,
		Go = 3
	}

	public Status status
	{
		set
		{
			// These stay white for Claimed, whose title is hidden anyway.
			Color startColor = Color.white;
			Color endColor = Color.white;
			
			switch (value)
			{
			case Status.Claim:
				_bgHighLight.gameObject.SetActive(true);
				_title.gameObject.SetActive(true);
				_checkBox.gameObject.SetActive(false);
				startColor = new Color(252f / 255f, 254f / 255f, 74f / 255f);
				endColor = new Color(254f / 255f, 189f / 255f, 4f / 255f);
				_claimBtn.gameObject.SetActive(true);
				IsBtnEnabled(_claimBtn, true);
				_claimBtnLabel.text = StringConfig.GetString("TutorialBonusClaim");
				ShowClaimBtnHighLight();
				_goBtn.gameObject.SetActive(false);
				break;

			case Status.Claimed:
				_bgHighLight.gameObject.SetActive(false);
				_title.gameObject.SetActive(false);
				_checkBox.gameObject.SetActive(true);
				_claimBtn.gameObject.SetActive(true);
				IsBtnEnabled(_claimBtn, false);
				_claimBtnLabel.text = StringConfig.GetString("TutorialBonusClaimed");
				HideClaimBtnHighLight();
				_goBtn.gameObject.SetActive(false);
				// Only the Claimed state plays the check box fill animation.
				MovePercentTo(1f);
				break;

			case Status.Lock:
				_bgHighLight.gameObject.SetActive(false);
				_title.gameObject.SetActive(true);
				_checkBox.gameObject.SetActive(false);
				startColor = new Color(215f / 255f, 215f / 255f, 215f / 255f);
				endColor = new Color(190f / 255f, 190f / 255f, 190f / 255f);
				_claimBtn.gameObject.SetActive(false);
				_goBtn.gameObject.SetActive(true);
				IsBtnEnabled(_goBtn, false);
				HideGoBtnHighLight();
				break;

			case Status.Go:
				_bgHighLight.gameObject.SetActive(true);
				_title.gameObject.SetActive(true);
				_checkBox.gameObject.SetActive(false);
				startColor = new Color(252f / 255f, 254f / 255f, 74f / 255f);
				endColor = new Color(254f / 255f, 189f / 255f, 4f / 255f);
				_claimBtn.gameObject.SetActive(false);
				_goBtn.gameObject.SetActive(true);
				IsBtnEnabled(_goBtn, true);
				ShowGoBtnHighLight();
				break;
			}

			// This runs after the switch, so every state ends with a gradient applied; a value the
			// switch doesn't list keeps white.
			_title.textMesh.isColorGradual = true;
			_title.textMesh.gradientColorStart = startColor;
			_title.textMesh.gradientColorEnd = endColor;
			_title.textMesh.ApplyGradient();
		}
	}

	public void MovePercentTo(float value)
	{
		// Resets the check mark to zero scale and the box fill to zero width. The fill width then
		// tweens from 0 to 1 over 0.3 s through OnPercentUpdate. Meanwhile the mark scales up over
		// 0.2 s after a 0.1 s delay, so both finish together.
		_checkBox.transform.Find("Check").localScale = new Vector3(0f, 0f, 1f);
		_checkBox.meshWrapper.Part = new Rect(0f, 0f, 0f, 1f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "OnPercentUpdate", "time", 0.3f));
		iTween.ScaleTo(_checkBox.transform.Find("Check").gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "delay", 0.1f));
	}

	private void OnPercentUpdate(float value)
	{
		// Sets the width of the Part rectangle to the tween value, which runs from 0 up to 1.
		_checkBox.meshWrapper.Part = new Rect(0f, 0f, value, 1f);
	}

	public string title
	{
		set
		{
			_title.text = value;
		}
	}

	public void SetAward(AwardType awardType, int awardValue)
	{
		Color startColor = Color.white;
		Color endColor = Color.white;
		
		// Award types other than Dollor and Gold keep the current icon and get a white gradient.
		switch (awardType)
		{
		case AwardType.Dollor:
			_currencyIcon.SetImageRegion(TextureDollar);
			startColor = GameConstant.DollorColorGraduation[0];
			endColor = GameConstant.DollorColorGraduation[1];
			break;

		case AwardType.Gold:
			_currencyIcon.SetImageRegion(TextureGold);
			startColor = GameConstant.GoldColorGraduation[0];
			endColor = GameConstant.GoldColorGraduation[1];
			break;
		}

		_currencyValue.textMesh.isColorGradual = true;
		_currencyValue.textMesh.gradientColorStart = startColor;
		_currencyValue.textMesh.gradientColorEnd = endColor;
		_currencyValue.textMesh.ApplyGradient();
		// Shown with a leading plus sign, so 500 becomes "+500".
		_currencyValue.text = "+" + awardValue;
	}

	public void SetClaimEvent(System.Action onClaim)
	{
		_claimBtn.touchableObject.SetClickEvent(delegate
		{
			if (onClaim != null)
			{
				onClaim();
			}
		});
	}

	public void SetGoEvent(System.Action onGo)
	{
		_goBtn.touchableObject.SetClickEvent(delegate
		{
			if (onGo != null)
			{
				onGo();
			}
		});
	}

	/// <summary>
	/// Disabling stops touches and broadcasts a greyscale shader change to every child that handles
	/// ChangeShaderTo. Enabling switches them back to the vertex-colour shader. DontRequireReceiver
	/// lets children without that method be skipped without error.
	/// </summary>
	private void IsBtnEnabled(CommonButton btn, bool isBtnEnabled)
	{
		btn.touchableObject.isTouchAble = isBtnEnabled;
		
		if (isBtnEnabled)
		{
			btn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			btn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void ShowClaimBtnHighLight()
	{
		// Stops the named tween first so repeated calls do not stack a second pulse. The alpha
		// then ping-pongs between 0 and 1 every 0.5 s until HideClaimBtnHighLight stops it by the
		// same name.
		iTween.StopByName(gameObject, "AniClaimBtnHighLight");
		_claimBtnHighLight.gameObject.SetActive(true);
		_claimBtnHighLight.meshWrapper.alpha = 0f;
		iTween.ValueTo(gameObject, iTween.Hash(new object[]
		{
			"from", 0,
			"to", 1,
			"onupdate", "OnClaimBtnHighLightUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"name", "AniClaimBtnHighLight"
		}));
	}

	private void OnClaimBtnHighLightUpdate(float t)
	{
		_claimBtnHighLight.meshWrapper.alpha = t;
	}

	private void HideClaimBtnHighLight()
	{
		iTween.StopByName(gameObject, "AniClaimBtnHighLight");
		_claimBtnHighLight.meshWrapper.alpha = 0f;
		_claimBtnHighLight.gameObject.SetActive(false);
	}

	private void ShowGoBtnHighLight()
	{
		// Same pulse as the claim highlight, but under its own tween name, so stopping one leaves
		// the other running.
		iTween.StopByName(gameObject, "AniGoBtnHighLight");
		_goBtnHighLight.gameObject.SetActive(true);
		_goBtnHighLight.meshWrapper.alpha = 0f;
		iTween.ValueTo(gameObject, iTween.Hash(new object[]
		{
			"from", 0,
			"to", 1,
			"onupdate", "OnGoBtnHighLightUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"name", "AniGoBtnHighLight"
		}));
	}

	private void OnGoBtnHighLightUpdate(float t)
	{
		_goBtnHighLight.meshWrapper.alpha = t;
	}

	private void HideGoBtnHighLight()
	{
		iTween.StopByName(gameObject, "AniGoBtnHighLight");
		_goBtnHighLight.meshWrapper.alpha = 0f;
		_goBtnHighLight.gameObject.SetActive(false);
	}
}
