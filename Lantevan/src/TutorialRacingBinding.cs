/*
 * Runs the tutorial layer of a race by subscribing to static events raised by RacingController and
 * RacingUIController and branching on TutorialController.step. In the Racing step it pauses and
 * resumes the race through RacingObserver, switches UI input on and off, and walks the player
 * through welcome, car, boot, keep-green, shift and nitro tips before the race-end task dialog. In
 * the CarrerRacing step it mostly shows the boot and gear-up highlights and moves the tutorial on
 * once the result is submitted. Two fields carry state between handlers: a shift-tip counter and a
 * max-gear flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialRacingBinding : MonoBehaviour {

	/// <summary>
	/// Counts the times the tip light reached index 4 while racing. In the Racing step, 0 selects
	/// the first-time shift dialogs. Trace: the first light sets it to 1 and the first gear-up sees
	/// 1. The second light sets it to 2, so the second gear-up starts the nitro tip.
	/// </summary>
	int tipLightCountWhenRacing = 0;
	/// <summary>
	/// Refreshed on every gear-up. ShowTutorialGearUp returns early while it is true, so no shift
	/// highlight appears once the top gear is reached.
	/// </summary>
	bool isShiftMax;

	/// <summary>
	/// The handlers are added to static delegates, which keep references to this component. The
	/// matching removals in OnDestroy stop those delegates from calling a destroyed component on
	/// later races.
	/// </summary>
	void Awake () {
		RacingController.delegateOnLoadDone += OnLoadDone;
		RacingController.delegateOnStartActionDone += OnStartActionDone;
		RacingController.delegateOnReady += OnReady;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
		RacingController.delegateOnProcessResult += OnProcessResult;
		RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
		RacingUIController.delegateOnGearUp += OnGearUp;
		RacingUIController.delegateOnBoot += OnBoot;
		RacingUIController.delegateOnNitroUsed += OnNitroUsed;
		// These objects are spawned without a parent, so localPosition acts as the world position.
		// They appear in both tutorial race steps and are skipped once the tutorial has reached
		// End.
		if(TutorialController.step != TutorialController.TutorialStep.End){
			GameObject you = Instantiate(Resources.Load ("Tutorial/You")) as GameObject;
			GameObject opponent = Instantiate(Resources.Load ("Tutorial/Opponent")) as GameObject;
			you.transform.localPosition = new Vector3(1.96f, 0.1f, -1.83f);
			opponent.transform.localPosition = new Vector3(-0.83f, 0.1f, -1.67f);
		}
	}

	void OnDestroy(){
		RacingController.delegateOnLoadDone -= OnLoadDone;
		RacingController.delegateOnStartActionDone -= OnStartActionDone;
		RacingController.delegateOnReady -= OnReady;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
		RacingController.delegateOnProcessResult -= OnProcessResult;
		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingUIController.delegateOnGearUp -= OnGearUp;
		RacingUIController.delegateOnBoot -= OnBoot;
		RacingUIController.delegateOnNitroUsed -= OnNitroUsed;
	}
		

	/// <summary>
	/// In the Racing step the race is paused straight after the welcome dialog opens. The dialog's
	/// OK handler resumes it, so nothing moves until the player confirms.
	/// </summary>
	void OnLoadDone(){
		if(TutorialController.step == TutorialController.TutorialStep.Racing){
			RacingUIController.disableUI();
			ShowWelcomeDialog();
			RacingObserver.instance.Pause();
			BackController.enable = false;
			DataAnalysis.LogStartTutorial(TutorialForceStep.FirstRace);	
		}
		if(TutorialController.step == TutorialController.TutorialStep.CarrerRacing){
			PlayComeOn();
			BackController.enable = false;

		}
	}

	/// <summary>
	/// In the Racing step the UI stays disabled while RoutineShowYourCarTip runs. The coroutine
	/// enables it again 3.5 s later (1 + 2 + 0.5). CarrerRacing skips the tips and shows the boot
	/// highlight at once.
	/// </summary>
	void OnStartActionDone(){
		if(TutorialController.step == TutorialController.TutorialStep.Racing)
        {
			DataAnalysis.LogTutorialShowYourCar();
			RacingUIController.disableUI();
			StartCoroutine(RoutineShowYourCarTip());	
		}
		else if(TutorialController.step == TutorialController.TutorialStep.CarrerRacing){
			ShowTutorialBootStrap();
		}
	}

	void ShowWelcomeDialog(){
		TutorialGuideDialog dialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting();
		setting.onOK =  () => {
			RacingObserver.instance.Resume();
		};
		setting.guideName = "BBD";
		setting.title = "WELCOME";
		setting.message = StringConfig.GetString("tutorialWelcome");
		dialog.Setup(setting);
		dialog.Show(true);
		AudioController.PlayNpc(1);
	}

	#region Show tip of YourCar

	/// <summary>
	/// Timeline: wait 1 s, then show the car dialog and an arrow bouncing between the from and to
	/// offsets. After 2 s more the boot tip takes over and hides that arrow. After a final 0.5 s
	/// input is allowed again.
	/// </summary>
	IEnumerator RoutineShowYourCarTip(){
		yield return new WaitForSeconds (1f);
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
		setting.dialogPosition = new Vector2(40, 90);
		setting.arrowRotation = new Vector3(0, 0, 0);
		setting.message = StringConfig.GetString("tutorialYourCar");
		dialog.Setup(setting);
		dialog.Show();
		TutorialArrow arrow = TutorialController.LoadArrow();
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();
		arrowSetting.position = new Vector2(-130, 95);
		arrowSetting.rotation = new Vector3(0, 0, 270);
		arrowSetting.toPosition = new Vector3(0, 0, 0);
		arrowSetting.fromPosition = new Vector3(0, -30, 0);
		arrow.Setup(arrowSetting);
        arrow.Show();
		yield return new WaitForSeconds (2f);
		ShowBootTip();
		yield return new WaitForSeconds (0.5f);
		RacingUIController.enableUI();
	}

	/// <summary>
	/// Also shows the boot highlight and hides the arrow left over from the car tip.
	/// </summary>
	void ShowBootTip(){
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
		setting.dialogPosition = new Vector2(0, 0);
		setting.arrowRotation = new Vector3(0, 0, 90);
		setting.message = StringConfig.GetString("tutorialBoot");
		dialog.Setup(setting);
		dialog.Show();
		ShowTutorialBootStrap();
		HideArrow ();
	}

	/// <summary>
	/// Both tutorial steps swap the boot highlight for the keep-green tip. Only the Racing step
	/// logs the accelerator event.
	/// </summary>
	void OnReady(){
		if(TutorialController.step == TutorialController.TutorialStep.Racing)
        {
			HideTutorialBootStrap();
			ShowKeepGreenTip();
			DataAnalysis.LogTutorialPressAccelerator();
		}
		if(TutorialController.step == TutorialController.TutorialStep.CarrerRacing){
			HideTutorialBootStrap();
			ShowKeepGreenTip();
		}
	}

	void ShowKeepGreenTip(){
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
		// The y value works out to -168.5 + 128 = -40.5. The shift tips reuse the same y.
		setting.dialogPosition = new Vector2(-57, -168.5f+128.0f);
		setting.arrowRotation = new Vector3(0, 0, 0);
		setting.message = StringConfig.GetString("tutorialKeepGreen");
		dialog.Setup(setting);
		dialog.Show();
		// The arrow's y is taken from the point returned by FitPosition for (0, -240) plus 67.5.
		// Its x is a fixed 162.5.
		Vector3 pivot = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, 0.0f));
		TutorialArrow arrow = TutorialController.LoadArrow();
		TutorialArrowSetting arrowSetting = new TutorialArrowSetting();
		arrowSetting.position = new Vector2(162.5f, pivot.y + 67.5f);
		arrowSetting.rotation = new Vector3(0, 0, 180);
		arrowSetting.toPosition = new Vector3(30, 0, 0);
		arrowSetting.fromPosition = new Vector3(0, 0, 0);
		arrow.Setup(arrowSetting);
		arrow.Show();
	}

	/// <summary>
	/// Gets the dialog through the same loader used to show it, then hides it. HideArrow below does
	/// the same for the arrow.
	/// </summary>
	void HideCommonDialog(){
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		dialog.Hide ();
	}

	void HideArrow(){
		TutorialArrow view = TutorialController.LoadArrow();
		view.Hide ();
	}

	/// <summary>
	/// In the Racing step, pressing boot locks input and clears the boot tip. It also changes the
	/// SpeedHelper passed in: autoAccelerateThreshold becomes endGearStarted and endSpeed becomes
	/// greenEndSpeed.
	/// </summary>
	void OnBoot(SpeedHelper spdHelper){
		if(TutorialController.step == TutorialController.TutorialStep.Racing){
			RacingUIController.disableUI();
			HideCommonDialog();
			HideArrow ();
			spdHelper.autoAccelerateThreshold = spdHelper.endGearStarted;
			spdHelper.endSpeed = spdHelper.greenEndSpeed;
		}
		if(TutorialController.step == TutorialController.TutorialStep.CarrerRacing){
			HideCommonDialog();
			HideArrow ();
		}
	}


	#endregion

	#region gear up

	/// <summary>
	/// Uses the separate CommonDialog1, so this dialog can stay on screen together with the
	/// common-dialog shift tip. OnGearUp unloads CommonDialog1 afterwards.
	/// </summary>
	void ShowGearUpTip(){
		TutorialCommonDialog dialog1 = TutorialController.LoadCommonDialog1();
		TutorialCommonDialogSetting setting1 = new TutorialCommonDialogSetting();
		setting1.dialogPosition = new Vector2(0, 0);
		setting1.arrowRotation = new Vector3(0, 0, 0);
		setting1.message = StringConfig.GetString("tutorialShiftGreen");
		dialog1.Setup(setting1);
		dialog1.Show();
	}

	void ShowShiftUpTip1(){
		TutorialCommonDialog dialog1 = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting1 = new TutorialCommonDialogSetting();
		setting1.dialogPosition = new Vector2(-107.5f, -168.5f+128.0f);
		setting1.arrowRotation = new Vector3(0, 0, 0);
		setting1.message = StringConfig.GetString("tutorialClickShift");
		dialog1.Setup(setting1);
		dialog1.Show();
	}

	void ShowShiftUpTip2(){
		TutorialCommonDialog dialog1 = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting1 = new TutorialCommonDialogSetting();
		setting1.dialogPosition = new Vector2(-107.5f, -168.5f+128.0f);
		setting1.arrowRotation = new Vector3(0, 0, 0);
		setting1.message = StringConfig.GetString("tutorialShiftUp");
		dialog1.Setup(setting1);
		dialog1.Show();
	}

	/// <summary>
	/// Only index 4 while RacingObserver reports Racing triggers a tip. In the Racing step the race
	/// pauses and input is enabled except nitro, so gear-up is the only action left. The count is
	/// incremented before logging, so the first log sends 1.
	/// </summary>
	void OnTipLightUpdate(int index){
		if(TutorialController.step == TutorialController.TutorialStep.Racing){
			if(index == 4 && RacingObserver.instance.status == RacingProgress.Racing)
			{
				RacingObserver.instance.Pause();
				RacingUIController.enableUIWithoutNitro();

				if(tipLightCountWhenRacing == 0){
					ShowGearUpTip();
					ShowShiftUpTip1();
				}else{
					ShowShiftUpTip2();
				}
				ShowTutorialGearUp();
				tipLightCountWhenRacing += 1;
				DataAnalysis.LogTutorialShowShiftTip(tipLightCountWhenRacing);
			}
		}else if(TutorialController.step == TutorialController.TutorialStep.CarrerRacing){
			if(index == 4 && RacingObserver.instance.status == RacingProgress.Racing)
			{
				ShowTutorialGearUp();
				tipLightCountWhenRacing += 1;
			}
		}
	}

	/// <summary>
	/// The max-gear check runs before the step branch, so it is updated in both tutorial steps.
	/// Example: with gearCount 5 and the current gear at 5 the flag becomes true, and later tip
	/// lights show no highlight.
	/// </summary>
	void OnGearUp(SpeedHelper spdHelper){
		isShiftMax = spdHelper.GetCurrentGear() >= spdHelper.gearCount;
		if (TutorialController.step == TutorialController.TutorialStep.Racing) {
			RacingObserver.instance.Resume();
			RacingUIController.disableUI ();
			HideCommonDialog ();
			HideArrow ();
			HideTutorialGearUp ();
			TutorialController.UnloadCommonDialog1 ();
			// Only the second gear-up after a shift tip starts the nitro tip. Earlier or later
			// gear-ups just resume the race.
			if (tipLightCountWhenRacing == 2) {
				StartCoroutine (ShowNitroTip ());
			}
		} else if (TutorialController.step == TutorialController.TutorialStep.CarrerRacing) {
			HideTutorialGearUp ();
		}
	}

	/// <summary>
	/// Lets the race run for 1 s after the gear-up resumed it, then pauses again. Input is enabled
	/// except the gear control, so nitro is the only thing the player can press. OnNitroUsed
	/// resumes the race.
	/// </summary>
	IEnumerator ShowNitroTip(){
		yield return new WaitForSeconds (1f);
		RacingObserver.instance.Pause();
		RacingUIController.enableUIWithoutGear();
		TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
		TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
		setting.dialogPosition = new Vector2(50, -168.5f+128.0f);
		setting.arrowRotation = new Vector3(0, 0, 0);
		setting.message = StringConfig.GetString("tutorialNitro");
		dialog.Setup(setting);
		dialog.Show();
		ShowTutorialNitro ();
		DataAnalysis.LogTutorialShowNitro();
	}

	/// <summary>
	/// CarrerRacing does not react here; only the Racing step resumes the race and clears the nitro
	/// tip.
	/// </summary>
	void OnNitroUsed(){
		if(TutorialController.step == TutorialController.TutorialStep.Racing){
			RacingObserver.instance.Resume();
			RacingUIController.disableUI();
			HideCommonDialog();
			HideArrow();
			HideTutorialNitro();
		}
	}

	/// <summary>
	/// The first callback ignores its arguments. The progress callback divides the received amount
	/// by totalKB, so 512 of 2048 gives 0.25. On completion the asset version is saved before the
	/// caller's continuation runs. The dialog is returned so the caller can hide it later.
	/// </summary>
	DownloadDialog ShowDownloadDialog(System.Action onCompleted){
		System.Action onFinish = onCompleted;
		DownloadDialog dialog = DialogManager.LoadDialog<DownloadDialog>();
		dialog.Show();
		DynamicResources.StartDownload(
			(string background, int type) => {}, 
			(float p) => {
				dialog.loadBar.progress = p*1.0f/DynamicResources.totalKB;
				dialog.loadBar.SetLoadingSize(p, DynamicResources.totalKB);
			}, 
			() => {
				// force to save asset version
				DynamicResources.SaveAssetVersion();
				onFinish();
			});
		return dialog;
	}

	/// <summary>
	/// Waits for the config load and then the string load, one after the other, before calling
	/// onFinish.
	/// </summary>
	IEnumerator ReloadGameConfigAndStrings(System.Action onFinish){
		yield return GameConfig.LoadConfig();
		yield return StringConfig.Load(false);
		onFinish ();
	}


	#endregion

	#region Race end

	/// <summary>
	/// Removes every tutorial view first. The task dialog then opens 6 s later.
	/// </summary>
	IEnumerator RoutineShowRaceEndDialog(){
		TutorialController.UnloadAll();
		yield return new WaitForSeconds (6f);
		ShowTutorialTaskOne ();
	}

	/// <summary>
	/// hasReward follows whether the TutorialTaskOne trigger is already done. Claiming completes
	/// reward step 1 on the dialog and the controller, marks the trigger done and runs the
	/// description change. Go hides the dialog and then moves to the booth entry step, downloading
	/// pending assets first when there are any.
	/// </summary>
	void ShowTutorialTaskOne(){
		TutorialTaskDialog dialog = TutorialController.LoadTaskDialog ();
		TutorialTaskDialogSetting setting = new TutorialTaskDialogSetting ();
		setting.currentStep = 1;
		setting.hasReward = TutorialController.IsTriggerDone (TutorialController.TriggerTutorial.TutorialTaskOne);
		setting.onClaimEvent = () => {
			dialog.CompleteRewardStep(1);
			TutorialController.CompleteRewardStep(1);
			TutorialController.MarkDone(TutorialController.TriggerTutorial.TutorialTaskOne);
			StartCoroutine(RoutineChangeTaskDesToAwsomeAndBuyCar());
		};
		setting.onGoEvent = () => {
			dialog.Hide();
			TopBarDataUpdater.showCurrencyAniForTutorialTask = false;
			DataAnalysis.LogStartAssetDownload();
			if(DynamicResources.hasAssetForDownload){
				DownloadDialog downloadDialog = null;
				// The variable is declared before it is assigned so the completion lambda can
				// capture it and hide the dialog once the reload finishes.
				downloadDialog = ShowDownloadDialog(() => {
					StartCoroutine(ReloadGameConfigAndStrings(() => {
						downloadDialog.Hide();
						TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
						TutorialController.UnloadGuideDialog();
						TutorialController.UnloadCommonDialog();
					}));
					// This log is sent right after the reload coroutine starts, not when it
					// finishes.
					DataAnalysis.LogCompleteAssetDownload();
				});
			}
			else{
				TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
				TutorialController.UnloadGuideDialog ();
				TutorialController.UnloadCommonDialog ();
				DataAnalysis.LogCompleteAssetDownload();
			}
		};
		dialog.Setup (setting);
		dialog.Show ();
		// Set while the task dialog is up. The Go handler clears it again.
		TopBarDataUpdater.showCurrencyAniForTutorialTask = true;
		DataAnalysis.LogTutorialShowRaceEnd();
	}

	/// <summary>
	/// Changes the task dialog text twice, 2.8 s apart, and pairs each text with its own voice
	/// clip.
	/// </summary>
	IEnumerator RoutineChangeTaskDesToAwsomeAndBuyCar(){
		TutorialTaskDialog dialog = TutorialController.LoadTaskDialog ();
		dialog.ChangeDesTo (StringConfig.GetString ("tutorialAwesome"));
		AudioController.PlayNpc(2);
		yield return new WaitForSeconds (2.8f);
		dialog.ChangeDesTo (StringConfig.GetString ("tutorialBuyCar"));
		AudioController.PlayNpc(3);
	}

	/// <summary>
	/// Does the same job as the task dialog flow through a guide dialog. One difference: after
	/// downloading it sets GameConfig.forceUpdate before reloading config and strings.
	/// </summary>
	IEnumerator RoutineShowAwsomeAndBuyCar(){
		TutorialGuideDialog dialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting ();
		setting.onOK = () => {
			DataAnalysis.LogStartAssetDownload();
			if(DynamicResources.hasAssetForDownload){
				DownloadDialog downloadDialog = null;
				downloadDialog = ShowDownloadDialog(() => {
					// force to update the config
					GameConfig.forceUpdate = true;
					StartCoroutine(ReloadGameConfigAndStrings(() => {
						downloadDialog.Hide();
						TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
						TutorialController.UnloadGuideDialog();
						TutorialController.UnloadCommonDialog();
					}));
					DataAnalysis.LogCompleteAssetDownload();
				});
			}
			else{
				TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothEntry);
				TutorialController.UnloadGuideDialog();
				TutorialController.UnloadCommonDialog();
				DataAnalysis.LogCompleteAssetDownload();
			}
		};
		setting.title = "CONGRATULATION";
		setting.guideName = "BBD";
		setting.message = StringConfig.GetString ("tutorialAwesome");
		dialog.Setup (setting);
		AudioController.PlayNpc(2);
		dialog.Show (false);
		yield return new WaitForSeconds (2.8f);
		dialog.ChangeMessageTo (StringConfig.GetString ("tutorialBuyCar"), true);
		AudioController.PlayNpc(3);
		DataAnalysis.LogTutorialShowRaceEnd();
	}

    /// <summary>
    /// Only the Racing step reacts here: it adds an empty onNext handler and starts the race-end
    /// sequence.
    /// </summary>
    void OnProcessResult(RacingResult result, RacingResultDelegate del)
    {
        if (TutorialController.step == TutorialController.TutorialStep.Racing)
        {
            del.onNext += () => {
			};
            StartCoroutine(RoutineShowRaceEndDialog());
        }
    }

	/// <summary>
	/// In the Racing step the result goes straight to NotifyFinalEnd. In CarrerRacing all tutorial
	/// views are unloaded before the step advances.
	/// </summary>
	void OnSubmitResult(RacingResult result, RacingResultDelegate del){
		if (TutorialController.step == TutorialController.TutorialStep.Racing) {
			RacingController.NotifyFinalEnd (result);
		}
		if (TutorialController.step == TutorialController.TutorialStep.CarrerRacing) {
			TutorialController.UnloadAll ();
			TutorialController.NextStep ();
			DataAnalysis.LogCompleteFirstRace ();
		}
	}
	#endregion



	// ------------------------------------------------------------------------------
	// Utility 
	// ------------------------------------------------------------------------------

	void PlayComeOn(){
		// Voice clip played when a CarrerRacing race finishes loading.
		AudioController.PlayNpc(9);
	}

	/// <summary>
	/// The tap handler is attached only in the Racing step. Tapping opens the boot dialog, and its
	/// OK shows the highlight again through ShowTutorialBootStrapAgain, which builds its setting
	/// without onTouch.
	/// </summary>
	void ShowTutorialBootStrap(){
		Vector3 pivot = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, 0.0f));
		TutorialBootStrap view = TutorialController.LoadBootStrap();
		TutorialBootStrapSetting setting = new TutorialBootStrapSetting();
		// The x is fixed. The y is placed 170 above the point FitPosition returns for (0, -240).
		setting.position = new Vector2(352.2301f, pivot.y + 170.0f);
		if (TutorialController.step == TutorialController.TutorialStep.Racing) {
			setting.onTouch = () => {
				ShowTutorialBootDialog ();
				DataAnalysis.LogTutorialShowBootDialog();
			};
		}
		view.Setup (setting);
		view.Show ();
	}

	void ShowTutorialBootDialog(){
		TutorialBootDialog view = TutorialController.LoadBootDialog();
		TutorialBootDialogSetting setting = new TutorialBootDialogSetting();
		setting.onOK = () => {
			ShowTutorialBootStrapAgain();
		};
		view.Setup (setting);
		view.Show ();
	}

	void ShowTutorialBootStrapAgain(){
		Vector3 pivot = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, 0.0f));
		TutorialBootStrap view = TutorialController.LoadBootStrap();
		TutorialBootStrapSetting setting = new TutorialBootStrapSetting();
		setting.position = new Vector2(352.2301f, pivot.y + 170.0f);
		view.Setup (setting);
		view.Show ();
	}

	void HideTutorialBootStrap(){
		TutorialBootStrap view = TutorialController.LoadBootStrap();
		view.Hide ();
	}

	/// <summary>
	/// Returns without showing anything at top gear, as recorded by the last OnGearUp.
	/// </summary>
	void ShowTutorialGearUp(){
		if (isShiftMax) {
			return;
		}
		Vector3 pivot = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, 0.0f));
		TutorialGearUp view = TutorialController.LoadGearUp();
		TutorialGearUpSetting setting = new TutorialGearUpSetting();
		// Placed relative to the same fitted pivot as the other highlights, at 33.87 above it.
		setting.position = new Vector2(215.9092f, pivot.y + 33.87436f);
		view.Setup (setting);
		view.Show ();
	}

	void HideTutorialGearUp(){
		TutorialGearUp view = TutorialController.LoadGearUp();
		view.Hide ();
	}

	void ShowTutorialNitro(){
		Vector3 pivot = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, 0.0f));
		TutorialNitro view = TutorialController.LoadNitro();
		TutorialNitroSetting setting = new TutorialNitroSetting();
		// Mirrors the gear-up highlight on the left side, 33.27 above the fitted pivot.
		setting.position = new Vector2(-213.9532f, pivot.y + 33.26859f);
		view.Setup (setting);
		view.Show ();
	}

	void HideTutorialNitro(){
		TutorialNitro view = TutorialController.LoadNitro();
		view.Hide ();
	}

}
