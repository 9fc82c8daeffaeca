using UnityEngine;
using System;

/// <summary>
/// The shop card of the menu's left bar, split into the shop and the package entries. Its height
/// follows the bar; what it shows is clipped to the card.
/// </summary>
public class MenuShopEntryView : MonoBehaviour
{
	[SerializeField] private Sprite9 _bg;
	[SerializeField] private Sprite9 _highLight;
	[SerializeField] private TouchableObject _shopTouch;
	[SerializeField] private TouchableObject _packageTouch;
	[SerializeField] private GameObject _content;

	void Awake()
	{
		_highLight.gameObject.SetActive(false);
		SetPressLight(_shopTouch);
		SetPressLight(_packageTouch);
	}

	private void SetPressLight(TouchableObject touch)
	{
		touch.SetDownEvent(() =>
		{
			_highLight.gameObject.SetActive(true);
			return true;
		});
		touch.SetUpEvent(() =>
		{
			_highLight.gameObject.SetActive(false);
		});
	}

	public void SetClickEvent(Action<MenuShopEntryType> action)
	{
		_shopTouch.SetClickEvent(() =>
		{
			if (action != null) action(MenuShopEntryType.Shop);
		});
		_packageTouch.SetClickEvent(() =>
		{
			if (action != null) action(MenuShopEntryType.Package);
		});
	}

	/// <summary>
	/// Scales the background and highlight to the given height, as the other cards of the bar do.
	/// </summary>
	public float bgHeight
	{
		set
		{
			float factor = value / _bg.rectangle.Size.y;
			Vector2 bgScale = _bg.meshWrapper.ScaleFactor;
			Vector2 lightScale = _highLight.meshWrapper.ScaleFactor;
			_bg.meshWrapper.ScaleFactor = new Vector2(bgScale.x, bgScale.y * factor);
			_highLight.meshWrapper.ScaleFactor = new Vector2(lightScale.x, lightScale.y * factor);
			_bg.rectangle.Size = new Vector2(_bg.rectangle.Size.x, value);
		}
	}

	/// <summary>
	/// Clips the card's content and touches to the card's current place on screen; called once the
	/// bar has slid in.
	/// </summary>
	public void UpdateClipBounds()
	{
		_content.BroadcastMessage("EnableClipBoundsAndSetTo", _bg.rectangle.LossyBounds, SendMessageOptions.DontRequireReceiver);
	}
}
