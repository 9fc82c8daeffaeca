using System;
using UnityEngine;

/// <summary>
/// One car of the garage's car picker (an XItem of its grid): the car's brand logo, short name,
/// tier and score. A press that turns into a scroll of the list is released through NotifyTouchUp.
/// </summary>
public class GarageSelectCarItemView : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private BrandLogoView _brandLogo;
	[SerializeField]
	private NativeTextSprite _name;
	[SerializeField]
	private NativeTextSprite _tNumber;
	[SerializeField]
	private NativeTextSprite _score;

	/// <summary>
	/// Tiers count from 0 and show from 1.
	/// </summary>
	public void SetCar(CarProfile car)
	{
		_brandLogo.logoName = car.Constant.logoName;
		_name.text = car.Constant.shortName;
		_tNumber.text = "T" + (car.T + 1);
		_score.text = ((int)car.score).ToString();
	}

	public void SetClickEvent(Action onClick)
	{
		_touch.SetClickEvent(onClick);
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		_touch.NotifyUp(w);
	}
}
