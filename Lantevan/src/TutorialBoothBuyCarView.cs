using UnityEngine;

/// <summary>
/// The booth step of the new player's tutorial: a hint over the buy button at the bottom right,
/// which goes away once a car is ordered.
/// </summary>
public class TutorialBoothBuyCarView : MonoBehaviour
{
	private TutorialPersonDialogWithMask _dialog;

	void Awake()
	{
		transform.localPosition = new Vector3(0, 0, -170f);
		BoothController.delegateOnCarOrdered += OnCarOrdered;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		BoothController.delegateOnCarOrdered -= OnCarOrdered;
	}

	private void OnCarOrdered(int carID)
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shown only while the tutorial is on its buy-car step. The pass rect is the buy button, 189 by
	/// 58, centred 53.7 above the fitted screen bottom.
	/// </summary>
	public void Show()
	{
		if (TutorialController.step != TutorialController.TutorialStep.BoothBuyCar)
		{
			return;
		}
		gameObject.SetActive(true);
		if (_dialog == null)
		{
			_dialog = TutorialPersonDialogWithMask.Load();
			_dialog.transform.parent = transform;
			_dialog.transform.localPosition = Vector3.zero;
			Vector3 bottom = Camera2D.instance.FitPosition(new Vector3(0, -240, 0));
			Vector2 pos = new Vector2(341.3f, bottom.y + 53.7f);
			TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
				message = "tutorialBuyCar",
				direction = TutorialArrowDirection.Down,
				arrowPositionPercent = 0.8f,
				limitedMessageWidth = 400f,
				dialogPosition = pos + new Vector2(-40, 110),
				isBottom = false,
			};
			_dialog.Setup(setting);
			_dialog.ShowPassRec(pos, new Vector2(189, 58), true, true);
		}
		_dialog.Show();
	}

	public static TutorialBoothBuyCarView Load()
	{
		return new GameObject("TutorialBoothBuyCarView").AddComponent<TutorialBoothBuyCarView>();
	}
}
