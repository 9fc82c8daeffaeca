/*
 * Sets the inherited sprite's image region to the icon for a purchase currency. Four texture
 * regions are assigned in the inspector, one for each currency handled.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

/// <summary> 这是个展示货币类型图片的控件 </summary>
public  class CurrencyIconView : BaseMonoBehaviour
{
	public TextureRegion goldImage;
	public TextureRegion dollorImage;

	[SerializeField] private TextureRegion _gloryImage;
	[SerializeField] private TextureRegion _blackCoinImage;

	public PurchaseType purchaseType {
		set {

			// A currency with no case here, or a case whose region is unassigned, leaves the
			// sprite showing the region it already had.
			switch (value) {

			case PurchaseType.Gold:
				if (goldImage != null) {
					sprite.SetImageRegion (goldImage);
				}
				break;

			case PurchaseType.Dollar:
				if (dollorImage != null) {
					sprite.SetImageRegion (dollorImage);
				}
				break;
			case PurchaseType.ClubScore:
				if (_gloryImage != null) {
					sprite.SetImageRegion (_gloryImage);
				}
				break;
			case PurchaseType.IllegalCoin:
				if (_blackCoinImage != null) {
					sprite.SetImageRegion (_blackCoinImage);
				}
				break;
			}
		}
	}
}
