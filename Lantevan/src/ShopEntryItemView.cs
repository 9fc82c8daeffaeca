/*
 * Shows one shop tile's image and title, lights a highlight while it is pressed unless the tile is
 * grey, and passes clicks to the action given to SetSelectEvent. Making the tile grey swaps the
 * image's shader and turns touch off.
 */
using UnityEngine;
using System;

/// <summary>
/// One tile of the shop's entry page (currency, packages, VIP, free). A grey tile cannot be opened.
/// </summary>
public class ShopEntryItemView : BaseMonoBehaviour
{
	[SerializeField] private Sprite _image;
	[SerializeField] private NativeTextSprite _title;
	[SerializeField] private Sprite _highLight;

	private bool _isGray;

	void Awake()
	{
		_highLight.gameObject.SetActive(false);
		touchableObject.SetDownEvent(() =>
		{
			// _isGray is read at each press, so the latest isGray setting decides.
			_highLight.gameObject.SetActive(!_isGray);
		});
		touchableObject.SetUpEvent(() =>
		{
			_highLight.gameObject.SetActive(false);
		});
	}

	public NativeTextSprite title
	{
		get { return _title; }
	}

	public void SetImageRegion(TextureRegion region)
	{
		_image.SetImageRegion(region);
	}

	public bool isGray
	{
		set
		{
			_isGray = value;
			_image.ChangeShaderTo(value ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor");
			touchableObject.isTouchAble = !value;
		}
	}

	public void SetSelectEvent(Action action)
	{
		touchableObject.SetClickEvent(() =>
		{
			if (action != null)
				action();
		});
	}
}
