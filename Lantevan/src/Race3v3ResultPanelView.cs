using UnityEngine;
using System;

/// <summary>
/// The three round results of a 3v3 match, each with its replay button. The exit button appears
/// once all three rounds are done.
/// </summary>
public class Race3v3ResultPanelView : MonoBehaviour
{
	[SerializeField] private Race3v3RoundItemView[] _roundList = new Race3v3RoundItemView[3];
	[SerializeField] private CommonButtonWithMask _exitButton;

	public event Action onShow;

	public Race3v3RoundItemView[] roundList
	{
		get { return _roundList; }
	}

	public bool hasFinished
	{
		set { _exitButton.gameObject.SetActive(value); }
	}

	public void SetExitEvent(Action action)
	{
		_exitButton.touchableObject.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	/// <summary>
	/// Drops in from above to the middle of the screen over 0.47 s.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		if (onShow != null) onShow();
		transform.localPosition = new Vector3(0, 605, -1);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -30, -1), "time", 0.47f));
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void QuickHide()
	{
		gameObject.SetActive(false);
	}
}
