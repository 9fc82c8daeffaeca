using UnityEngine;
using System;

/// <summary>
/// The random-race event on the world map: the opponent's avatar and a title. A locked event is
/// greyed and names the level that unlocks it. Selecting it lights its ring until the selection is
/// dropped.
/// </summary>
public class WorldRandomEventView : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private AvatarView _barView;
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private GameObject _lock;
	[SerializeField]
	private NativeTextSprite _lockTitle;
	[SerializeField]
	private WorldEventLightCircleView _lightCircle;

	private bool _locked;

	public AvatarView barView {
		get {
			return _barView;
		}
	}

	public string title {
		set {
			_title.text = value;
			_title.GetComponent<TextScaleFit>().Fit();
		}
	}

	public bool locked {
		set {
			_locked = value;
			_lock.SetActive(value);
			BroadcastMessage("ChangeShaderTo", value ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The level that unlocks the event.
	/// </summary>
	public int lockTitle {
		set {
			_lockTitle.text = "Lv." + value;
		}
	}

	/// <summary>
	/// Clicks on a locked event are ignored.
	/// </summary>
	public void SetSelectEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (!_locked && action != null)
				action();
		});
	}

	public void FireSelected()
	{
		AudioController.Play("raceEventSelect");
		_lightCircle.Show();
	}

	public void HideLightCricle()
	{
		_lightCircle.Hide();
	}
}
