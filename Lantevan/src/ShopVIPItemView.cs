/*
 * Shows one VIP package card with its image, day count and price, plus a pressed overlay that is
 * visible only while the card is held. SetPrice sets the currency icon and price text, then colors
 * the price with the top and bottom gradient of that currency. SetBuyEvent attaches the click
 * action to the card itself.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ShopVIPItemView : BaseMonoBehaviour
{
	[SerializeField]
	Sprite image;

	[SerializeField]
	TextSprite vipDayText;
    
	[SerializeField]
	CurrencyIconView priceType;

	[SerializeField]
	NativeTextSprite price;
	
	[SerializeField]
	Sprite down;

	void Awake()
	{
		// Hidden at start so the card shows unpressed until a touch goes down.
		down.gameObject.SetActive(false);
		
		touchableObject.SetDownEvent(delegate()
		{
			down.gameObject.SetActive(true);
		});
		
		touchableObject.SetUpEvent(delegate()
		{
			down.gameObject.SetActive(false);
		});
	}

	public TextureRegion VIPCardImage
	{
		set { image.SetImageRegion(value); }
	}

	public int VIPDay
	{
		set {vipDayText.text = value.ToString();}
	}
    
	public void SetPrice(PurchaseType type, int value)
	{
		priceType.purchaseType = type;
		price.text = value.ToString();

		Color topColor = Color.white;
		Color bottomColor = Color.white;
		switch (type)
		{
		case PurchaseType.Dollar:
			topColor = GameConstant.UIDollorTextGradients[0];
			bottomColor = GameConstant.UIDollorTextGradients[1];
			break;
		case PurchaseType.Gold:
			topColor = GameConstant.UIGoldTextGradients[0];
			bottomColor = GameConstant.UIGoldTextGradients[1];
			break;
		case PurchaseType.ClubScore:
			topColor = GameConstant.UIClubScoreTextGradients[0];
			bottomColor = GameConstant.UIClubScoreTextGradients[1];
			break;
		// Any other currency keeps the white-to-white gradient, so its price stays plain white.
		default:
			break;
		}
		price.textMesh.isColorGradual = true;
		price.textMesh.gradientColorStart = topColor;
		price.textMesh.gradientColorEnd = bottomColor;
		price.textMesh.ApplyGradient();
	}

	public void SetBuyEvent(System.Action eventHandler)
	{
		touchableObject.SetClickEvent(eventHandler);
	}
}
