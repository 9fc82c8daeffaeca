/*
 * Shows a garage panel for typing custom license plate text. Awake subscribes to page changes so
 * the panel shows on entering the design-license page and hides on leaving it. Input is cut to
 * eight characters, and the shown text drops leading characters until it fits 200 units wide. Save
 * stores the plate cost and text in CustomizeOrderRecoder before calling
 * GarageController.SavePlate.
 */
using UnityEngine;

public class GarageLicenseDesign : BaseMonoBehaviour
{
	[SerializeField]
	private UITextInput _input;

	[SerializeField]
	private CommonButton _saveButton;

	[SerializeField]
	private GameObject _buttonPanel;

	[SerializeField]
	private TextSprite _cost;

	private void Awake()
	{
		// This static event keeps a reference to the handler, so OnDestroy must remove it.
		GaragePageController.delegateOnPageChange += OnPageChanged;
		gameObject.SetActive(false);
		base.touchableObject.SetDownEvent(() => true);
		_input.touchableObject.SetDownEvent(() => true);
		_cost.text = EconomyData.designPlateCost.ToString();
		_saveButton.touchableObject.SetClickEvent(delegate
		{
			CustomizeOrderRecoder.licenseCost = EconomyData.designPlateCost;
			CustomizeOrderRecoder.newLicenseText = _input.text;
			GarageController.SavePlate();
		});
		_input.delegateOnTextFilte += OnTextFilter;
		_input.delegateOnDisplayTextFilte += OnDisplayTextFilter;
	}

	private void OnDestroy()
	{
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		_input.delegateOnTextFilte -= OnTextFilter;
		_input.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	private string OnTextFilter(string text)
	{
		// A null text becomes an empty string rather than failing.
		if (text == null)
		{
			return string.Empty;
		}
		if (text.Length > 8)
		{
			return text.Substring(0, 8);
		}
		return text;
	}

	private string OnDisplayTextFilter(string text)
	{
		if (text.Length > 8)
		{
			text = text.Substring(0, 8);
		}
		float maxWidth = 200f;
		float x = _input.textSprite.transform.localScale.x;
		// The sprite must hold this string first so CalculateWidth measures it.
		_input.textSprite.text = text;
		int start = 0;
		// Each pass drops one leading character until the scaled width is at most 200, so the end
		// of the text stays in view.
		while (_input.textSprite.CalculateWidth(start, text.Length - start, 0) * x > maxWidth)
		{
			start++;
		}
		return text.Substring(start, text.Length - start);
	}

	private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		if (to == GaragePageController.PageType.DesignLicense)
		{
			Show();
		}
		// Both checks run, so a change from DesignLicense to DesignLicense shows and then hides.
		if (from == GaragePageController.PageType.DesignLicense)
		{
			Hide();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		base.transform.localPosition = new Vector3(0f, 0f, -10f);
		_input.text = GarageController.displayCar.licenseText;
		// The input starts at y 248 and the panel at x 405, then both slide over 0.5 seconds to y
		// 48 and x 305.
		Vector3 position = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0f, 248f, -1f));
		_input.transform.localPosition = position;
		position = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(405f, -176f, -1f));
		_buttonPanel.transform.localPosition = position;
		position = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0f, 48f, -1f));
		iTween.MoveTo(_input.gameObject, iTween.Hash("position", position, "islocal", true, "time", 0.5f));
		position = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(305f, -176f, -1f));
		iTween.MoveTo(_buttonPanel, iTween.Hash("position", position, "islocal", true, "time", 0.5f));
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
