using UnityEngine;
using System;

/// <summary>
/// The free-currency (offer wall) event on the world map: a gold offer (left type) or a cash offer,
/// with the time it lasts. It pops up when shown and shrinks away when hidden.
/// </summary>
public class WorldOfferWallEventView : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private GameObject _content;
	[SerializeField]
	private GameObject _goldIcon;
	[SerializeField]
	private GameObject _cashIcon;
	[SerializeField]
	private CommonTimeView _time;

	void Awake()
	{
		_time.SetTimeFormat(_time.GetTimeFormat1, string.Empty);
	}

	/// <summary>
	/// Shows or hides the event's content on the map.
	/// </summary>
	public bool show {
		set {
			_content.SetActive(value);
		}
	}

	public bool isLeftType {
		set {
			_goldIcon.SetActive(value);
			_cashIcon.SetActive(!value);
		}
	}

	public void SetSelectEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void Show()
	{
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.7f, 0.7f, 1), "islocal", true, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
		_time.ReStartTimeCount();
	}

	public void Hide()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 1), "islocal", true, "time", 0.3f, "oncomplete", "OnHideComplete"));
	}

	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}

	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_time.StartTimeCount(time, onDone);
	}
}
