using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// A car gift package of the shop: its car and gold price; a tap buys it. The package delivers its
/// car in the car's default paint and decal, so those come free when the car would otherwise charge
/// for them.
/// </summary>
public class ShopPackageItemView : BaseMonoBehaviour
{
	public enum CustomizeStatus
	{
		Null,
		DecalFree,
		PaintFree,
		DecalPaintFree,
	}

	[SerializeField] private NativeTextSprite _carType;
	[SerializeField] private NativeTextSprite _price;

	public void Setup(GiftPackageBean package)
	{
		CarDataObject carData = GameConfig.FindCarByID(package.CarID);
		_carType.text = carData == null ? string.Empty : carData.types;
		_price.text = package.GoldPrice.ToString();
		touchableObject.SetClickEvent(() =>
		{
			AudioController.PlayButtonClick();
			GiftPackageController.BuyPackage(package.PackageId);
		});
	}

	/// <summary>
	/// The default decal is free when it is one the car sells; the same for the default paint.
	/// </summary>
	public static CustomizeStatus GetStatus(GiftPackageBean package)
	{
		CarDataObject carData = GameConfig.FindCarByID(package.CarID);
		if (carData == null)
			return CustomizeStatus.Null;
		bool decalFree = false;
		for (int i = 0; i < carData.avaliableDecals.Length; i++)
		{
			if (carData.avaliableDecals[i].decalID == carData.defalutDecalID && carData.avaliableDecals[i].price > 0)
				decalFree = true;
		}
		bool paintFree = false;
		if (carData.avaliableColor != null)
		{
			for (int i = 0; i < carData.avaliableColor.Length; i++)
			{
				if (carData.avaliableColor[i].color == carData.defaultColor && carData.avaliableColor[i].price > 0)
					paintFree = true;
			}
		}
		if (decalFree && paintFree)
			return CustomizeStatus.DecalPaintFree;
		if (decalFree)
			return CustomizeStatus.DecalFree;
		if (paintFree)
			return CustomizeStatus.PaintFree;
		return CustomizeStatus.Null;
	}
}
