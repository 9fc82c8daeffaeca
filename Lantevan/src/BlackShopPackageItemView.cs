using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// A part pack or random pack for sale in the black shop grid: pack icon, stars, name and price.
/// A sold-out pack is greyed and cannot be bought.
/// </summary>
public class BlackShopPackageItemView : BaseMonoBehaviour
{
	[SerializeField] private PackageIconView _icon;
	[SerializeField] private ChestStarsView _stars;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private PurchaseView _price;
	[SerializeField] private GameObject _soldOut;

	public BlackShopPackageType packageType
	{
		set { _icon.packageType = value; }
	}

	public int packageLevel
	{
		set
		{
			_stars.starsLevel = value;
			_stars.count = value;
			_stars.Show();
		}
	}

	public string packageName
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
			_icon.gameObject.BroadcastMessage("ChangeShaderTo", value ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
			touchableObject.isTouchAble = !value;
		}
	}

	public void SetBuyEvent(Action action)
	{
		touchableObject.SetClickEvent(() =>
		{
			AudioController.PlayButtonClick();
			if (action != null) action();
		});
	}
}
