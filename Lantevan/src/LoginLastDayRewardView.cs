/*
 * Shows a reward's tier and car name. Tier is zero-based: 0 displays "T1" and picks
 * GameConstant.ColorsForT[0] for the background.
 */
using UnityEngine;
public class LoginLastDayRewardView : MonoBehaviour {
	[SerializeField]
	private NativeTextSprite _tier;
	
	[SerializeField]
	private Sprite9 _tierBg;
	[SerializeField]
	private NativeTextSprite _carName;

    public int tier
    {
		set {
			_tier.text = "T" + (value + 1);
			_tierBg.meshWrapper.Color = GameConstant.ColorsForT[value];
		}
	}
	public string carName {
		set {
			_carName.text = value;
			_carName.GetComponent<TextScaleFit>().Fit();
		}
	}
}
