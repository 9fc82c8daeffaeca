using UnityEngine;

/// <summary>
/// Root of the booth UI prefab (Booth/BoothUI); holds the tip bar that names what unlocks a locked car,
/// puts the buy buttons and the screens of the booth's Shop and Chat pages into the scene, and once the scene has loaded
/// closes the loading screen.
/// </summary>
public class BoothUI : MonoBehaviour
{
	[SerializeField]
	private UnlockTipBar _unlockTipBar;

	private static BoothUI _instance;

	void Awake()
	{
		_instance = this;
		ShopControl.Load(SceneController.Type.Booth);
		ChatControl.Load(SceneController.Type.Booth);
		BoothBuyButtonControl.Load();
		SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
		SceneController.delegateOnCompleteSceneChange -= OnCompleteSceneChanged;
	}

	void OnCompleteSceneChanged(SceneController.Type from, SceneController.Type to, object attached)
	{
		if (to != SceneController.Type.Booth)
			return;
		SceneController.UnloadLoadingDialog();
		BoothController.LoadDone();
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
