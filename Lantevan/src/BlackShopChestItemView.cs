/*
 * Shows one chest offered in the black shop and routes its tap to a buy action. Once the chest is
 * sold out, it is greyed and touches are blocked.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// A chest for sale in the black shop grid: chest picture, stars, name and price. A sold-out chest
/// is greyed and cannot be bought.
/// </summary>
public class BlackShopChestItemView : BaseMonoBehaviour
{
	[SerializeField] private ChestBoxView _chest;
	[SerializeField] private ChestStarsView _stars;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private PurchaseView _price;
	[SerializeField] private GameObject _soldOut;

	public ChestType chestType
	{
		set
		{
			_chest.chestType = value;
			_stars.type = value;
		}
	}

	public int chestLevel
	{
		set
		{
			// Marks the stars as chest stars before setting the count and redrawing them.
			_stars.isMaterial = false;
			_stars.count = value;
			_stars.Show();
		}
	}

	public string chestName
	{
		set
		{
			_name.text = value;
			_name.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void SetBuyPrice(PurchaseType type, int value)
	{
		_price.purchaseType = type;
		_price.purchaseValue = value;
	}

	public bool isSoldOut
	{
		set
		{
			_soldOut.SetActive(value);
			_price.gameObject.SetActive(!value);
			// Every component under the chest that handles ChangeShaderTo switches shader;
			// components without that method ignore the message.
			_chest.gameObject.BroadcastMessage("ChangeShaderTo", value ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
			touchableObject.isTouchAble = !value;
		}
	}

	public void SetBuyEvent(Action action)
	{
		touchableObject.SetClickEvent(() =>
		{
			// The click sound plays even when no action is set.
			AudioController.PlayButtonClick();
			if (action != null) action();
		});
	}
}
