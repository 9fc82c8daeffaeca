using UnityEngine;

/// <summary>
/// Root of the booth UI prefab (Booth/BoothUI); holds the tip bar that names what unlocks a locked car.
/// </summary>
public class BoothUI : MonoBehaviour
{
	[SerializeField]
	private UnlockTipBar _unlockTipBar;

	private static BoothUI _instance;

	void Awake()
	{
		_instance = this;
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	/// <summary>
	/// Pulses the unlock tip; the buy buttons of a locked car call it.
	/// </summary>
	public static void BeatUnlockTip()
	{
		if (_instance != null && _instance._unlockTipBar != null)
			_instance._unlockTipBar.Beat();
	}
}
