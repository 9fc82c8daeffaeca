/*
 * Plain data holder grouping two callback delegates with discount, car, image and sale-timer
 * values.
 */
using UnityEngine;

public class PushCarDialogSetting 
{
	public System.Action onClose;
	public System.Action onShop;
	
	public double discount;
	public string carLogoName;
	public string carType;
	public TextureRegion carImage;
	public int saleTimeRemain;
	public string imageURL;
}
