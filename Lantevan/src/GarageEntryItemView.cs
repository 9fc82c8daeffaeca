/*
 * Garage entry button made of a background sprite that takes the touches, an icon, a label, a sale
 * badge and a tip point. An Initilize method sets its look: isSecondary, which must be set
 * beforehand, chooses between two pairs of background images. Press and release handlers swap in
 * the pressed image, dim the icon and recolor the label, then restore the normal look on release.
 * The setters switch the label, sale badge and tip point on or off, and SetClickEvent plays a
 * click sound before each click.
 */
using System;
using UnityEngine;

public class GarageEntryItemView : BaseMonoBehaviour
{
	[SerializeField]
	private Sprite _background;

	[SerializeField]
	private Sprite _icon;

	[SerializeField]
	private TipPointView _tipPoint;

	[SerializeField]
	private NativeTextSprite _label;

	[SerializeField]
	private Sprite _sale;

	public bool isSecondary;

	private void Awake()
	{
		this.isSale = false;
	}

	private void OnDestroy()
	{
	}

	public void Initilize(TextureRegion icon, Color labelColorNormal, Color labelColorPressed, float backgroundScale = 1f)
	{
		TextureRegion backgroundPressed;
		TextureRegion backgroundNormal;
		if (!this.isSecondary)
		{
			backgroundPressed = CommonAssetManager.LoadImage(R.UICommons_Regions.softkey2Press);
			backgroundNormal = CommonAssetManager.LoadImage(R.UICommons_Regions.softkey2);
		}
		else
		{
			backgroundPressed = CommonAssetManager.LoadImage(R.UICommons_Regions.softKeyPress);
			backgroundNormal = CommonAssetManager.LoadImage(R.UICommons_Regions.softKey);
		}
		this._background.SetImageRegion(backgroundNormal);
		// Pressing shows the pressed background, tints the icon light grey and applies the pressed
		// label color; the up handler below undoes all three.
		this._background.touchableObject.SetDownEvent(delegate
		{
			this._background.SetImageRegion(backgroundPressed);
			this._icon.meshWrapper.Color = new Color(0.784313738f, 0.784313738f, 0.784313738f, 1f);
			this._label.textMesh.Color = labelColorPressed;
		});
		this._background.touchableObject.SetUpEvent(delegate
		{
			this._background.SetImageRegion(backgroundNormal);
			this._icon.meshWrapper.Color = Color.white;
			this._label.textMesh.Color = labelColorNormal;
		});
		// backgroundScale stretches only the width, and the x offsets of the sale badge and tip
		// point scale with it so they move out with the wider edge. With a scale of 1.5 the badge
		// sits at x 73.5 and the tip point at 82.5.
		this._background.transform.localScale = new Vector3(backgroundScale, 1f, 1f);
		this._icon.SetImageRegion(icon);
		this._label.textMesh.Color = labelColorNormal;
		this._sale.transform.localPosition = new Vector3(49f * backgroundScale, 28f, -4f);
		this._tipPoint.transform.localPosition = new Vector3(55f * backgroundScale, 28f, -2f);
	}

	/// <summary>
	/// Works like Initilize, except the label uses a two-color gradient. Each change sets both
	/// gradient ends and then calls ApplyGradient.
	/// </summary>
	public void InitilizeForLabelGradual(TextureRegion icon, Color labelColorNormalUp, Color labelColorNormalDown, Color labelColorPressedUp, Color labelColorPressedDown, float backgroundScale = 1f)
	{
		TextureRegion backgroundPressed;
		TextureRegion backgroundNormal;
		if (!this.isSecondary)
		{
			backgroundPressed = CommonAssetManager.LoadImage(R.UICommons_Regions.softkey2Press);
			backgroundNormal = CommonAssetManager.LoadImage(R.UICommons_Regions.softkey2);
		}
		else
		{
			backgroundPressed = CommonAssetManager.LoadImage(R.UICommons_Regions.softKeyPress);
			backgroundNormal = CommonAssetManager.LoadImage(R.UICommons_Regions.softKey);
		}
		this._background.SetImageRegion(backgroundNormal);
		this._background.touchableObject.SetDownEvent(delegate
		{
			this._background.SetImageRegion(backgroundPressed);
			this._icon.meshWrapper.Color = new Color(0.784313738f, 0.784313738f, 0.784313738f, 1f);
			this._label.textMesh.isColorGradual = true;
			this._label.textMesh.gradientColorStart = labelColorPressedUp;
			this._label.textMesh.gradientColorEnd = labelColorPressedDown;
			this._label.textMesh.ApplyGradient();
		});
		this._background.touchableObject.SetUpEvent(delegate
		{
			this._background.SetImageRegion(backgroundNormal);
			this._icon.meshWrapper.Color = Color.white;
			this._label.textMesh.isColorGradual = true;
			this._label.textMesh.gradientColorStart = labelColorNormalUp;
			this._label.textMesh.gradientColorEnd = labelColorNormalDown;
			this._label.textMesh.ApplyGradient();
		});
		this._background.transform.localScale = new Vector3(backgroundScale, 1f, 1f);
		this._icon.SetImageRegion(icon);
		this._label.textMesh.isColorGradual = true;
		this._label.textMesh.gradientColorStart = labelColorNormalUp;
		this._label.textMesh.gradientColorEnd = labelColorNormalDown;
		this._label.textMesh.ApplyGradient();
		this._sale.transform.localPosition = new Vector3(49f * backgroundScale, 28f, -4f);
		this._tipPoint.transform.localPosition = new Vector3(55f * backgroundScale, 28f, -2f);
	}

	public string label
	{
		set
		{
			// An empty string deactivates the label instead of setting it. Any other text is
			// shrunk to fit by the TextScaleFit component, which must be on the label object.
			if (value != string.Empty)
			{
				this._label.text = value;
				this._label.GetComponent<TextScaleFit>().Fit();
			}
			else
			{
				this._label.gameObject.SetActive(false);
			}
		}
	}

	public bool isSale
	{
		set
		{
			this._sale.gameObject.SetActive(value);
		}
	}

	public int unreadCount
	{
		set
		{
			this._tipPoint.number = value;
		}
	}

	/// <summary>
	/// The tip dot without a count.
	/// </summary>
	public bool showRedDot
	{
		set
		{
			this._tipPoint.isVisible = value;
		}
	}

	public bool isTouchable
	{
		set
		{
			this._background.touchableObject.isTouchAble = value;
		}
	}

	public void SetClickEvent(Action onClick)
	{
		// The click sound plays before onClick runs; onClick must not be null, or the click
		// throws.
		this._background.touchableObject.SetClickEvent(delegate
		{
			AudioController.PlayClick0();
			onClick();
		});
	}
}
