using UnityEngine;

/// <summary>
/// The light ring that pulses under a selected or newly shown map event: it grows and fades out in a
/// loop while shown. A limited-time event pulses two rings, half a period apart.
/// </summary>
public class WorldEventLightCircleView : MonoBehaviour
{
	[SerializeField]
	private Sprite _circle;
	[SerializeField]
	private Sprite _secondCircle;
	[SerializeField]
	private float _period = 1f;

	private bool _isLimitedEvent;
	private bool _isShown;
	private float _time;

	void Awake()
	{
		// The ring starts hidden, unless Show is what activated it.
		if (!_isShown)
			gameObject.SetActive(false);
	}

	public bool IsLimitedEvent {
		set {
			_isLimitedEvent = value;
		}
	}

	public void Show()
	{
		_time = 0;
		_isShown = true;
		gameObject.SetActive(true);
		_secondCircle.gameObject.SetActive(_isLimitedEvent);
		Pulse(_circle, 0);
		Pulse(_secondCircle, 0.5f);
	}

	public void Hide()
	{
		_isShown = false;
		gameObject.SetActive(false);
	}

	void Update()
	{
		_time = (_time + Time.deltaTime) % _period;
		float t = _time / _period;
		Pulse(_circle, t);
		if (_isLimitedEvent)
			Pulse(_secondCircle, (t + 0.5f) % 1f);
	}

	/// <summary>
	/// t runs 0-1 over a period: the ring grows from half to one and a half times its size and fades
	/// out.
	/// </summary>
	static void Pulse(Sprite circle, float t)
	{
		float scale = 0.5f + t;
		circle.transform.localScale = new Vector3(scale, scale, 1);
		circle.meshWrapper.alpha = 1 - t;
	}
}
