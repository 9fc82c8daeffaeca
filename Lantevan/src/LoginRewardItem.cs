/*
 * Draws one day slot of the login reward row: a day number, one currency icon with its amount, and
 * a collected marker that replaces the amount.
 */
using System;
using UnityEngine;

public class LoginRewardItem : MonoBehaviour
{
	public enum RewardType
	{
		Cash,
		Gold,
	}
	
	[SerializeField] NativeTextSprite _day;
	[SerializeField] GameObject _amountWrapper;
	[SerializeField] TextSprite _cashValue;
	[SerializeField] TextSprite _goldValue;
	[SerializeField] TextSprite _blackCoinValue;
	[SerializeField] Sprite		_awardIcon;
	[SerializeField] TextureRegion _cashIcon;
	[SerializeField] TextureRegion _goldIcon;
	[SerializeField] TextureRegion _blackCoinIcon;
	[SerializeField] GameObject _isCollected;
	
	public bool isCollected {
		// True shows the marker, hides the amount and switches the icon to a greyscale shader.
		// False swaps the marker and amount back but leaves the shader unchanged.
		set {
			_isCollected.gameObject.SetActive(value);
			_amountWrapper.SetActive(!value);
			
			if(value)
			{
				_awardIcon.ChangeShaderTo("DragRacing/GreyScale");
			}
		}
	}
	
	/// <summary>
	/// Initials the day reward.
	/// </summary>
	/// <param name="day">Day.</param>
	/// <param name="type">Type.</param>
	/// <param name="amount">Amount.</param>
	public void InitialDayReward(int day, Lantevan.JallaBex.Protocol.Common.AwardType type, int amount)
	{
		// The label is one-based, so index 0 shows 1. All three amounts are hidden first, so only
		// the one matching type appears; a type outside the three cases leaves them all hidden and
		// the icon unchanged.
		_day.text = (day + 1).ToString();
		
		_cashValue.gameObject.SetActive(false);
		_goldValue.gameObject.SetActive(false);
		_blackCoinValue.gameObject.SetActive(false);
		
		switch (type)
		{
		case Lantevan.JallaBex.Protocol.Common.AwardType.Dollor:
			_awardIcon.SetImageRegion(_cashIcon);
			_cashValue.text = "+" + amount;
			_cashValue.GetComponent<TextScaleFit>().Fit();
			_cashValue.gameObject.SetActive(true);
			break;
		case Lantevan.JallaBex.Protocol.Common.AwardType.Gold:
			_awardIcon.SetImageRegion(_goldIcon);
			_goldValue.text = "+" + amount;
			_goldValue.GetComponent<TextScaleFit>().Fit();
			_goldValue.gameObject.SetActive(true);
			break;
		case Lantevan.JallaBex.Protocol.Common.AwardType.IllegalCoin:
			_awardIcon.SetImageRegion(_blackCoinIcon);
			_blackCoinValue.text = "+" + amount;
			_blackCoinValue.GetComponent<TextScaleFit>().Fit();
			_blackCoinValue.gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}
}
