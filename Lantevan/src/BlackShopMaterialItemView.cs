using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// A material for sale in the black shop grid: icon, stars, name, count and price. A sold-out
/// item is greyed and cannot be bought; the green tip marks a material the current car needs.
/// </summary>
public class BlackShopMaterialItemView : BaseMonoBehaviour
{
	[SerializeField] private Sprite _icon;
	[SerializeField] private ChestStarsView _stars;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private NativeTextSprite _count;
	[SerializeField] private PurchaseView _price;
	[SerializeField] private GameObject _soldOut;
	[SerializeField] private GameObject _greenTip;

	public TextureRegion materialIcon
	{
		set { _icon.SetImageRegion(value); }
	}

	public int materialLevel
	{
		set
		{
			_stars.starsLevel = value;
			_stars.count = value;
			_stars.Show();
		}
	}

	public string materialName
	{
		set
		{
			_name.text = value;
			_name.GetComponent<TextScaleFit>().Fit();
		}
	}

	public int materialCount
	{
		set { _count.text = "x" + value; }
	}

	public bool showGreenTip
	{
		set { _greenTip.SetActive(value); }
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
			_icon.ChangeShaderTo(value ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor");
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
