using UnityEngine;
using System;

/// <summary>
/// Tells the player the equipped car is in repair: the repair progress, the time left, and three
/// ways on: finish at once for gold, pick another car, or wait. Each button hides the dialog after
/// its handler.
/// </summary>
public class CarInRepairTipsDialog : IDialog
{
	[SerializeField] private RGBARectangle _mask;
	[SerializeField] private Sprite _dialog;
	[SerializeField] private Sprite _progressBar;
	[SerializeField] private NativeTextSprite _progress;
	[SerializeField] private CommonTimeView _timeView;
	[SerializeField] private CommonButtonWithMask _speedButton;
	[SerializeField] private NativeTextSprite _speedCost;
	[SerializeField] private CommonButtonWithMask _changeCarButton;
	[SerializeField] private CommonButton _cancelButton;
	[SerializeField] private NativeTextSprite _description;

	void Awake()
	{
		_mask.touchableObject.SetDownEvent(() =>
		{
			return true;
		});
		_timeView.SetTimeFormat(_timeView.GarageRepairTimeFunc, string.Empty);
		_description.SetTextWithLimitWidth(StringConfig.GetString("CarInRepairDes"), 420);
	}

	public void Setup(CarRepairDialogSetting setting)
	{
		float precent = Mathf.Max(0, Mathf.Min(1, setting.precent));
		_progressBar.meshWrapper.Part = new Rect(0, 0, precent, 1);
		_progress.text = (int)(precent * 100) + "%";
		_speedCost.text = setting.speedCost.ToString();
		_timeView.timeRemain = setting.timeSpan;
		SetEvent(_speedButton.touchableObject, setting.onSpeed);
		SetEvent(_changeCarButton.touchableObject, setting.onChangeCar);
		SetEvent(_cancelButton.touchableObject, setting.onCancel);
	}

	private void SetEvent(TouchableObject button, Action action)
	{
		button.SetClickEvent(() =>
		{
			if (action != null)
				action();
			Hide();
		});
	}

	/// <summary>
	/// When the repair is done the speed-up no longer applies, so its button is disabled.
	/// </summary>
	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_speedButton.buttonEnabled = time > TimeSpan.Zero;
		_timeView.StartTimeCount(time, () =>
		{
			_speedButton.buttonEnabled = false;
			if (onDone != null)
				onDone();
		});
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
}
