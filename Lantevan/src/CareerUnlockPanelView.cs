using UnityEngine;
using System;

/// <summary>
/// Hint under the career info panel telling what the selected NPC unlocks. Right after an unlock
/// it says so and offers a Go button. It shows only while both Show was asked for and canShow
/// allows it, so a tutorial can hold it back and release it later.
/// </summary>
public class CareerUnlockPanelView : MonoBehaviour
{
	[SerializeField]
	private Sprite _icon;
	[SerializeField]
	private TextureRegion _randomRaceIcon;
	[SerializeField]
	private TextureRegion _tasteRaceIcon;
	[SerializeField]
	private TextureRegion _tierIcon;
	[SerializeField]
	private NativeTextSprite _description;
	[SerializeField]
	private CommonButtonWithMask _goButton;

	private bool _wantShow;
	private bool _canShow = true;

	public Vector3 GetLocalPos()
	{
		// Bottom left of the info panel, following the screen's extra height.
		return new Vector3(-180, -170 - UIFit.FitDeltaY, -12);
	}

	public void SetGoEvent(Action action)
	{
		_goButton.touchableObject.SetClickEvent(() =>
		{
			if (action != null)
				action();
		});
	}

	/// <summary>
	/// None means the NPC leads to the next tier. isFirstUnlock switches the text from "beat this
	/// NPC to unlock" to "now unlocked" and shows the Go button.
	/// </summary>
	public void SetState(CareerNPCUnlockType type, bool isFirstUnlock)
	{
		string key;
		switch (type)
		{
			case CareerNPCUnlockType.RandomRace:
				_icon.SetImageRegion(_randomRaceIcon);
				key = "CareerUnlockRandomRace";
				break;
			case CareerNPCUnlockType.TasteRace:
				_icon.SetImageRegion(_tasteRaceIcon);
				key = "CareerUnlockTasteRace";
				break;
			default:
				_icon.SetImageRegion(_tierIcon);
				key = "CareerUnlockNextTier";
				break;
		}
		_description.SetTextWithLimitWidth(StringConfig.GetString(isFirstUnlock ? key + "Done" : key), 260);
		_goButton.gameObject.SetActive(isFirstUnlock);
	}

	public bool canShow
	{
		set
		{
			_canShow = value;
			Refresh();
		}
	}

	public void Show()
	{
		_wantShow = true;
		Refresh();
	}

	public void Hide()
	{
		_wantShow = false;
		Refresh();
	}

	private void Refresh()
	{
		bool visible = _wantShow && _canShow;
		if (visible == gameObject.activeSelf)
			return;
		gameObject.SetActive(visible);
		if (visible)
		{
			transform.localScale = new Vector3(1, 0, 1);
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		}
	}
}
