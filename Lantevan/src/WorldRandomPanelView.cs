using UnityEngine;
using System;

/// <summary>
/// The panel of the random race: a title, the opponent (avatar, name) and the race button. It slides
/// up from the bottom when shown.
/// </summary>
public class WorldRandomPanelView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private AvatarView _enemyView;
	[SerializeField]
	private NativeTextSprite _enemyName;
	[SerializeField]
	private CommonButton _raceBtn;
	[SerializeField]
	private float _hiddenY = -400f;
	[SerializeField]
	private float _shownY = -160f;

	public string title {
		set {
			_title.text = value;
		}
	}

	public AvatarView enemyView {
		get {
			return _enemyView;
		}
	}

	public string enemyName {
		set {
			_enemyName.SetClipTextWithLimitWidth(value, 200);
		}
	}

	public void SetRaceEvent(Action action)
	{
		_raceBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void Show()
	{
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("y", _shownY, "islocal", true, "time", 0.5f));
	}

	public void Hide()
	{
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("y", _hiddenY, "islocal", true, "time", 0.5f, "oncomplete", "OnHideComplete"));
	}

	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
}
