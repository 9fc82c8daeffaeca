/*
 * Displays one task reward. The awardType setter chooses which icon and text widget are visible
 * for gold, cash or points and sets the gradient colors of the point label. The awardValue setter
 * writes the amount, shrinks the text and swaps the icon region by size. Because awardValue
 * branches on the stored type, set awardType first, or the value is laid out for the earlier type.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class MainTaskAwardBox : MonoBehaviour {
	[SerializeField] NativeTextSprite 		_awardValue;
	[SerializeField] Sprite					_awardTypeGold;
	[SerializeField] Sprite					_awardTypeCash;
	[SerializeField] Sprite					_awardTypeGlory;
	[SerializeField] TextureRegion[]		TextureGold;
	[SerializeField] TextureRegion[]		TextureCash;
	[SerializeField] Sprite					_highLight;
	[SerializeField] TextSprite				_goldText;
    [SerializeField] TextSprite				_cashText;

	private bool 				_needPlus;
	/// <summary>
	/// Gold is the type awardValue uses if awardType was never set.
	/// </summary>
	private AwardType			_awardType 		= AwardType.Gold;


	public AwardType awardType{
		set{
			_awardType = value;
			Color startColor = Color.white;
			Color endColor = Color.white;
			switch(value){
			case AwardType.Gold:
				_awardTypeGold.gameObject.SetActive(true);
				_awardTypeCash.gameObject.SetActive(false);
				_awardTypeGlory.gameObject.SetActive(false);
				// Each case takes the two gradient ends from its matching GameConstant pair; an
				// unlisted type leaves both white.
				startColor = GameConstant.GoldColorGraduation[0];
				endColor = GameConstant.GoldColorGraduation[1];
				_goldText.gameObject.SetActive(true);
				_cashText.gameObject.SetActive(false);
				_awardValue.gameObject.SetActive(false);
				break;
			case AwardType.Dollor:
				_awardTypeGold.gameObject.SetActive(false);
				_awardTypeCash.gameObject.SetActive(true);
				_awardTypeGlory.gameObject.SetActive(false);
				startColor = GameConstant.DollorColorGraduation[0];
				endColor = GameConstant.DollorColorGraduation[1];
				_goldText.gameObject.SetActive(false);
				_cashText.gameObject.SetActive(true);
				_awardValue.gameObject.SetActive(false);
				break;
			case AwardType.Point:
				_awardTypeGold.gameObject.SetActive(false);
				_awardTypeCash.gameObject.SetActive(false);
				_awardTypeGlory.gameObject.SetActive(true);
				startColor = GameConstant.GloryColorGraduation[0];
				endColor = GameConstant.GloryColorGraduation[1];
				_goldText.gameObject.SetActive(false);
				_cashText.gameObject.SetActive(false);
				_awardValue.gameObject.SetActive(true);
				break;
			default:
				break;
			}
			// The gradient is applied to _awardValue for every type, though that label is only
			// shown for Point.
			_awardValue.textMesh.isColorGradual 		= true;
			_awardValue.textMesh.gradientColorStart		= startColor;
			_awardValue.textMesh.gradientColorEnd 		= endColor;
			_awardValue.textMesh.ApplyGradient();
		}
	}

	public bool needPlus{
		set{
			_needPlus = value;
		}
	}

	public int awardValue{
		set{
			_awardValue.text = value.ToString();
			// Bigger numbers get smaller text: 25,000,000 is at least 10,000,000 but below
			// 100,000,000, so the scale is 0.9.
			if(value < 10000000){
				_awardValue.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			}else if(value < 100000000){
				_awardValue.transform.localScale = new Vector3(0.9f,0.9f,1.0f);
			}else{
				_awardValue.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
			}

			switch(_awardType){
			case AwardType.Gold:
				_goldText.text = value.ToString();
				// Gold text has one more step than _awardValue: 5,000,000 gives 0.9 and
				// 250,000,000 gives 0.7.
				if(value < 1000000){
					_goldText.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				}else if(value < 10000000){
					_goldText.transform.localScale = new Vector3(0.9f,0.9f,1.0f);
				}else if(value < 100000000){
					_goldText.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
				}else{
					_goldText.transform.localScale = new Vector3(0.7f,0.7f,1.0f);
				}
				// The icon region grows with the amount: 7 uses TextureGold[0], 50 uses [1], and
				// 100 or more uses [2], so the array needs at least three entries.
				if(value < 10){
					_awardTypeGold.SetImageRegion(TextureGold[0]);
				}else if(value < 100){
					_awardTypeGold.SetImageRegion(TextureGold[1]);
				}else{
					_awardTypeGold.SetImageRegion(TextureGold[2]);
				}
				break;
			case AwardType.Dollor:
				_cashText.text = value.ToString();
				if(value < 1000000){
					_cashText.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				}else if(value < 10000000){
					_cashText.transform.localScale = new Vector3(0.9f,0.9f,1.0f);
				}else if(value < 100000000){
					_cashText.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
				}else{
					_cashText.transform.localScale = new Vector3(0.7f,0.7f,1.0f);
				}
				// Cash icon tiers use higher cutoffs: 50,000 uses TextureCash[0], 500,000 uses
				// [1], and 1,000,000 or more uses [2].
				if(value < 100000){
					_awardTypeCash.SetImageRegion(TextureCash[0]);
				}else if(value < 1000000){
					_awardTypeCash.SetImageRegion(TextureCash[1]);
				}else{
					_awardTypeCash.SetImageRegion(TextureCash[2]);
				}
				break;
			// Point amounts get only the _awardValue text and scale set above.
			default:
				break;
			}
		}
	}

	public bool hasHighLight{
		set{
			_highLight.gameObject.SetActive(value);
		}
	}

}
