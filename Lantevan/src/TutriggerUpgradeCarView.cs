/*
 * Runs the garage car-upgrade tutorial as a lazily created singleton view that reacts to garage,
 * upgrade and adjust events and moves the player through the steps. Awake subscribes six static
 * event handlers and OnDestroy removes them, so each instance listens only while it exists. The
 * static step field chooses how each handler responds, and it survives when the view is destroyed.
 * Most handlers either point a masked dialog at a button through one of the Show* helpers or play
 * chat lines, then complete the trigger and destroy the view. The _autoUpgrade and _hasTurningUp
 * flags keep the auto upgrade and the repeat tuning round to one each per instance.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TutriggerUpgradeCarView : MonoBehaviour
{
	private TutorialPersonDialogWithMask _dialog;
	private bool _autoUpgrade;
	private bool _hasTurningUp;
	public static TutorialTriggerStep _step = TutorialTriggerStep.UpgradeCarFirst;
	
	/// <summary>
	/// Builds the dialog on first use and parents it at this view's origin, so it is shown and
	/// hidden together with this GameObject.
	/// </summary>
	private TutorialPersonDialogWithMask dialog
	{
		get 
		{
			if(_dialog == null)
			{
				_dialog = TutorialPersonDialogWithMask.Load();
				_dialog.transform.parent = transform;
				_dialog.transform.localPosition = Vector3.zero;
				dialog.SetMaskAlpha(0.5f);
			}

			return _dialog;
		}
	}
	
	private static TutriggerUpgradeCarView _instance;
	/// <summary>
	/// Any access after DestroySelf creates a fresh GameObject, because a destroyed Unity object
	/// compares equal to null. AddComponent runs Awake at once, so the new instance is subscribed
	/// before it is returned.
	/// </summary>
	public static TutriggerUpgradeCarView instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("TutriggerUpgradeCarView").AddComponent<TutriggerUpgradeCarView>();
			}
			return _instance;
		}
	}

	public static TutorialTriggerStep step
	{
		get
		{
			return _step;
		}
		set
		{
			_step = value;
		}
	}
	
	/// <summary>
	/// Every subscription added here has a matching removal in OnDestroy. Without that, destroyed
	/// instances would keep receiving garage events.
	/// </summary>
	private void Awake()
	{
		transform.localPosition = new Vector3(0, 0, -170);
		GarageController.delegateOnUpgradeBegin += OnUpgradeBegin;
		UpgradeController.delegateOnUpgradeDone += OnDeliverDone;
		AdjustController.onSlotStart += ShowTurningUpConfirm;
		AdjustController.onConfirmEnd += OnAdjustEnd;
		GaragePageController.delegateOnPageChange += OnPageChanged;
		GarageController.delegateOnAssemblySelected += OnAssemblyClick;
	}
	
	private void OnDestroy()
	{
		AdjustController.onConfirmEnd -= OnAdjustEnd;
		AdjustController.onSlotStart -= ShowTurningUpConfirm;
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		GarageController.delegateOnUpgradeBegin -= OnUpgradeBegin;
		UpgradeController.delegateOnUpgradeDone -= OnDeliverDone;
		GarageController.delegateOnAssemblySelected -= OnAssemblyClick;
	}
	
	/// <summary>
	/// Handles only the two upgrade steps and AjustCar. A pending deliver for the displayed car and
	/// assembly wins first. Example: in UpgradeCarFirst, with no deliver, level 0 shows the upgrade
	/// hint, while level 2 completes the step because the part is already upgraded. A part at
	/// MaxLevel completes whichever of the three steps is current.
	/// </summary>
	private void OnAssemblyClick(CarAssembly assembly)
	{
		if(step == TutorialTriggerStep.UpgradeCarSecond
			|| step == TutorialTriggerStep.UpgradeCarFirst
			|| step == TutorialTriggerStep.AjustCar)
		{
			if(UpgradeController.FindDeliver(GarageController.displayCar.uuid, GarageController.currentAssembly) != null)
			{
				ShowDeliverButton();
			}
			else if(step == TutorialTriggerStep.AjustCar && GarageController.displayCar.GetLevel(GarageController.currentAssembly) > 1)
			{
				ShowUpgradeButton(null, "Guide329");
			}
			else if(GarageController.displayCar.GetLevel(GarageController.currentAssembly) < CarProfile.MaxLevel)
			{
				if(GarageController.displayCar.GetLevel(GarageController.currentAssembly) > 0
					&& step == TutorialTriggerStep.UpgradeCarFirst)
				{
					TutorialData.CompleteTrigger(step);
					DestroySelf();
				}
				else
				{
					ShowUpgradeButton(null, "Guide210");
				}
			}
			else
			{
				TutorialData.CompleteTrigger(step);
				DestroySelf();
			}
		}
	}
	
	/// <summary>
	/// Entering the Adjust page during AjustCar hides the pointer, plays the chat, and then sets
	/// inAjustTutorial before pointing at the tuning control.
	/// </summary>
	private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		if(to == GaragePageController.PageType.Adjust && step == TutorialTriggerStep.AjustCar)
		{
			Hide();
			TutorialChatView.Load().Show("Guide332", ()=>{
				TutorialChatView.Load().Hide();
				AdjustController.inAjustTutorial = true;
				ShowTurningUpBegin();
			});
		}


	}
	
	/// <summary>
	/// In AjustCar, a part at level 1 gets the deliver hint. A level below MaxLevel starts the
	/// single auto upgrade, and a part at MaxLevel only hides the view. Steps not named here fall
	/// back to the deliver hint.
	/// </summary>
	private void OnUpgradeBegin(CarProfile car, CarAssembly assembly)
	{
		if(step == TutorialTriggerStep.UpgradeCar)
		{
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCar);
			DestroySelf();
		}
		else if(step == TutorialTriggerStep.UpgradeT2Car)
		{
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeT2Car);
			DestroySelf();
		}
		else if(step == TutorialTriggerStep.AjustCar)
		{
			if(GarageController.displayCar.GetLevel(assembly) == 1)
			{
				ShowDeliverButton();
			}
			else if(GarageController.displayCar.GetLevel(assembly) < CarProfile.MaxLevel)
			{
				StartCoroutine(UpgradeAuto());
			}
			else
			{
				Hide();
			}
		}
		else
		{
			ShowDeliverButton();
		}
	}
	
	/// <summary>
	/// Runs at most once per instance because _autoUpgrade is never cleared here. It hides the hint
	/// and waits half a second before the upgrade fires without confirmation.
	/// </summary>
	private IEnumerator UpgradeAuto()
	{
		if(!_autoUpgrade)
		{
			_autoUpgrade = true;
			dialog.HideDialog();
			dialog.HidePassRect();
			yield return new WaitForSeconds(0.5f);
			GarageController.AutoUpgradeWithoutConfirm(null);
		}
	}
	
	/// <summary>
	/// Each step handles a finished deliver differently. UpgradeCarFirst ends with chat and then
	/// resets the menu stack to Main and Career. UpgradeCarSecond, on Body, points next at Engine.
	/// In AjustCar the tuning hint appears only once Nitro reaches MaxLevel.
	/// </summary>
	private void OnDeliverDone(UpgradeController.Deliver deliver)
	{		
		if(step == TutorialTriggerStep.UpgradeCarFirst)
		{
			Hide();
			TutorialChatView.Load().needParticle = false;
			List<string> arr = new List<string>();
			arr.Add("Guide212");
			arr.Add("Guide213");
			arr.Add("Guide214");
			TutorialChatView.Load().Show(arr, ()=>{
				TutorialChatView.Load().Hide();
				// Unity's Destroy is deferred to the end of the frame, so the trigger completion
				// and the menu reset below still run.
				DestroySelf();
				TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCarFirst);
				MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Career);
			});
		}
		else if(step == TutorialTriggerStep.UpgradeCarSecond)
		{
			if(GarageController.currentAssembly == CarAssembly.Body)
			{
				ShowAssemblyButton(CarAssembly.Engine);
			}
			else
			{
				Hide();
				// Nested callbacks chain the chats and the panel hint, and the step completes only
				// after the final chat is dismissed.
				TutorialChatView.Load().Show("Guide316", ()=>{
				
					TutorialChatView.Load().Hide();
					ShowTPanel(()=>{
						Hide();
						TutorialChatView.Load().Show("Guide318", ()=>{
							TutorialChatView.Load().Show("Guide319", ()=>{
								TutorialChatView.Load().Hide();
								DestroySelf();
								TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCarSecond);
							});
						});
					}, "Guide317");
				});
			}
		}
		else if(step == TutorialTriggerStep.AjustCar)
		{
			if(GarageController.displayCar.GetLevel(CarAssembly.Nitro) == CarProfile.MaxLevel)
			{
				Hide();
				TutorialChatView.Load().needParticle = false;
				TutorialChatView.Load().Show("Guide330", ()=>{
					TutorialChatView.Load().Hide();
					ShowTurningUpButton();
				});
			}
			else
			{
				// While an auto upgrade has started, the manual upgrade hint is held back so it
				// does not reappear over it.
				if(!_autoUpgrade)
				{
					ShowUpgradeButton(null, "Guide329");
				}
			}
		}
		else if(step == TutorialTriggerStep.UpgradeCar)
		{
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCar);
			DestroySelf();
		}
		else if(step == TutorialTriggerStep.UpgradeT2Car)
		{
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeT2Car);
			DestroySelf();
		}
	}
	
	/// <summary>
	/// The first adjust end with Nitro not yet at maximum optimisation starts one more tuning round
	/// and sets _hasTurningUp. The next end completes AjustCar. The view is destroyed before the
	/// closing chats play, since they belong to TutorialChatView and not to this object.
	/// </summary>
	private void OnAdjustEnd()
	{
		TutorialChatView.Load().needParticle = false;
		Hide();
		if(!_hasTurningUp && !GarageController.displayCar.isAssemblyOptimizeMax(CarAssembly.Nitro))
		{
			_hasTurningUp = true;
			TutorialChatView.Load().Show("Guide336", ()=>{
				TutorialChatView.Load().Hide();
				DialogManager.UnloadDialog<CarRateUpDialog>();
				ShowTurningUpBegin();
			});
		}
		else
		{
			TutorialData.CompleteTrigger(TutorialTriggerStep.AjustCar);
			DestroySelf();
			TutorialChatView.Load().Show("Guide339", ()=>{
				TutorialChatView.Load().Show("Guide340", ()=>{
					TutorialChatView.Load().Hide();
				});
			});
		}

	}
	
	/// <summary>
	/// The pass rect is hidden, so the player sees the message with no cut-out to click through,
	/// and onEnd runs when the dialog ends.
	/// </summary>
	public void ShowTPanel(Action onEnd, string text = "Guide307")
	{
		Show();
		TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting();
		setting.message = text;
		setting.direction = TutorialArrowDirection.Left;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(-217, 160);
		dialog.Setup(setting);
		dialog.HidePassRect();
		dialog.Show(onEnd);
	}
	
	public void ShowGarageEntry()
	{
		TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting();
		setting.message = "Guide206";
		if(step == TutorialTriggerStep.UpgradeT2Car)
		{
			setting.message = "Guide517";
		}
		setting.direction = TutorialArrowDirection.Left;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(-217, 110);
		dialog.Setup(setting);
		dialog.Show();
	}
	
	public void ShowWarning(string strKey)
	{
		TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting();
		setting.message = strKey;
		setting.direction = TutorialArrowDirection.Right;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		// The dialog's x moves with screen fit. For example, FitDeltaY 0 gives x 214 and FitDeltaY
		// 240 gives x -2.
		setting.dialogPosition = new Vector2(214 - 216 * (UIFit.FitDeltaY / 240f), -10);
		dialog.Setup(setting);
		dialog.Show();
	}
	
	public void ShowGarageUpgrade()
	{
		TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting();
		setting.message = "Guide207";
		if(step == TutorialTriggerStep.UpgradeCar)
		{
			setting.message = "Guide406";
		}
		setting.direction = TutorialArrowDirection.Left;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(-164, 87);
		dialog.Setup(setting);
		dialog.Show();
	}
	
	/// <summary>
	/// The default message and position are set first, so an assembly other than Nitro, Body or
	/// Engine keeps the message but has no position assigned.
	/// </summary>
	public void ShowAssemblyButton(CarAssembly assembly = CarAssembly.Nitro)
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = "Guide209";
		setting.direction = TutorialArrowDirection.Down;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.2f;
		if(assembly == CarAssembly.Nitro)
		{
			setting.message = "Guide209";
			setting.dialogPosition = new Vector2(176, -130);
		}
		else if(assembly == CarAssembly.Body)
		{
			setting.message = "Guide310";
			setting.dialogPosition = new Vector2(-366, -130);
		}
		else if(assembly == CarAssembly.Engine)
		{
			setting.message = "Guide313";
			setting.dialogPosition = new Vector2(-229, -130);
		}
		setting.isBottom = true;
		dialog.Setup(setting);
		// The clickable cut-out shares the dialog's x and sits at -192 minus FitDeltaY, so it
		// follows the bottom bar as screen fit changes.
		dialog.ShowPassRec(new Vector2(setting.dialogPosition.x, - 192 - UIFit.FitDeltaY), new Vector2(137, 94), true, true);
		dialog.Show();
	}
	
	public void ShowUpgradeButton(Action onHide = null, string text = "Guide210")
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = text;
		setting.direction = TutorialArrowDirection.Right;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(232, -85);
		dialog.Setup(setting);
		dialog.ShowPassRec(new Vector2(325, -79), new Vector2(152, 46), true, true);
		dialog.Show(onHide);
	}
	
	public void ShowDeliverButton(Action onHide = null)
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = "Guide211";
		setting.direction = TutorialArrowDirection.Right;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		// The dialog and the cut-out both shift by deliverButtonDeltaY, so they stay aligned with
		// the deliver button when it moves.
		setting.dialogPosition = new Vector2(232, -58 + GarageDeliverView.deliverButtonDeltaY);
		dialog.Setup(setting);
		dialog.ShowPassRec(new Vector2(325, -52 + GarageDeliverView.deliverButtonDeltaY), new Vector2(152, 46), true, true);
		dialog.Show(onHide);
	}
	
	public void ShowTurningUpButton()
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = "Guide331";
		setting.direction = TutorialArrowDirection.Right;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(232, -95);
		dialog.Setup(setting);
		dialog.ShowPassRec(new Vector2(325, -89), new Vector2(152, 46), true, true);
		dialog.Show();
	}
	
	private void ShowTurningUpBegin()
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = "Guide333";
		setting.direction = TutorialArrowDirection.Down;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.dialogPosition = new Vector2(- 43, 67);
		dialog.Setup(setting);
		dialog.ShowPassRec(new Vector2(- 56, 17), new Vector2(200, 52), true, true);
		dialog.Show();
	}

	/// <summary>
	/// Called when an adjust slot starts, and runs the delay through a coroutine owned by this
	/// view.
	/// </summary>
	private void ShowTurningUpConfirm()
	{
		StartCoroutine(TurningUpConfirmCoroutine());
	}
	
	/// <summary>
	/// Clears the mask and hint during the 4.5-second wait so the tuning stays visible. The chat
	/// before the confirm hint plays only on the first round, when _hasTurningUp is still false.
	/// </summary>
	IEnumerator TurningUpConfirmCoroutine() 
	{
		dialog.SetMaskAlpha(0);
		dialog.HideDialog();
		dialog.HidePassRect();

		yield return new WaitForSeconds(4.5f);

		if (_hasTurningUp)
		{
			dialog.SetMaskAlpha(0.5f);
			ShowTurningUpConfirmButton();
		}
		else
		{
			TutorialChatView.Load().Show("Guide334", ()=>{
				TutorialChatView.Load().Hide();
				dialog.SetMaskAlpha(0.5f);
				ShowTurningUpConfirmButton();
			});
		}
	}
	
	public void ShowTurningUpConfirmButton()
	{
		Show();
		var setting = new TutorialPersonDialogSetting();
		setting.message = "Guide335";
		setting.direction = TutorialArrowDirection.Right;
		setting.limitedMessageWidth = 400f;
		setting.arrowPositionPercent = 0.5f;
		setting.isBottom = true;
		setting.dialogPosition = new Vector2(195, -192);
		dialog.Setup(setting);
		dialog.ShowPassRec(new Vector2(317, -190 - UIFit.FitDeltaY), new Vector2(210, 86), true, true);
		dialog.Show();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Destroying the GameObject triggers OnDestroy, which unsubscribes the handlers. The next call
	/// to instance then builds a new view.
	/// </summary>
	public void DestroySelf()
	{
		if(gameObject != null)
		{
			Destroy(gameObject);
		}
	}
}
