/*
 * Plays the player's first race automatically as a scripted demo. It subscribes to racing events
 * in Awake and removes the same seven handlers in OnDestroy. When the start action ends, it
 * disables the UI and a coroutine holds and releases the boost around the shift point. Each strong
 * tip light triggers an automatic gear change, and the third also fires nitro, with NPC voice
 * lines along the way. At the end it logs the tutorial's end, and on "next" it advances the
 * tutorial step and loads the tutorial booth.
 */
using System.Collections;
using UnityEngine;
using Thrift.Collections;

public class TutorialRacingBindingNew : MonoBehaviour
{
	#region properties

	private TutorialRacingBootView _boot;
	/// <summary>
	/// Counts automatic shifts from 0: the second shift plays NPC/9, and the third clicks nitro and
	/// plays NPC/10.
	/// </summary>
	private int _tipLightCount = 0;

	#endregion
	
	#region instance methods

	private void Awake ()
	{
		RacingController.delegateOnStartActionDone += OnStartActioDone;
		RacingController.delegateOnGo += OnGo;
		RacingUIController.delegateOnGearUp += OnGearUp;
		RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
		RacingController.delegateOnProcessResult += OnProcessResult;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
		RacingLoader.delegateOnLoadFinished += OnLoadFinished;

		_boot = TutorialRacingBootView.Load ();
		gameObject.AddComponent<TutorialRacingGearControl> ();
	}

	private void OnDestroy ()
	{
		RacingController.delegateOnStartActionDone -= OnStartActioDone;
		RacingUIController.delegateOnGearUp -= OnGearUp;
		RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
		RacingController.delegateOnProcessResult -= OnProcessResult;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
		RacingController.delegateOnGo -= OnGo;
		RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
	}

	void Start ()
	{
		ObserverCamera.instance.isColorCorrection = true;
	}

	private void OnLoadFinished (RacingLoader.Context ctx)
	{
		// Sets both volume and volumeFactor of the player's car sound to 0.3.
		ctx.mine.GetComponent <CarAssemblyControl> ().soundPlayer.volumeFactor = 0.3f;
		ctx.mine.GetComponent <CarAssemblyControl> ().soundPlayer.volume = 0.3f;
	}
	
	private void OnStartActioDone ()
	{
		RacingUIController.disableUI ();
		AudioController.Play ("NPC/8");
		StartCoroutine (RoutineStartAccleration ());
	}
	
	private void OnGo ()
	{
		
	}

	private void OnGearUp (SpeedHelper speed)
	{
		RacingLoader.myCar.GearUp ();
	}
	
	/// <summary>
	/// Uses hysteresis around tMaxPoint: release above +500, press again below −1000. With a
	/// tMaxPoint of 7000, it releases at 7500 and repeats below 6000. It loops every frame until
	/// the object is destroyed.
	/// </summary>
	private IEnumerator RoutineStartAccleration ()
	{
		var car = RacingLoader.myCar;
		var targetShiftPoint = car.speedHelper.tMaxPoint;
		
		RacingUIController.PressBootView ();
		var isPressed = true;
		while (true) 
		{
			if (isPressed && car.speedHelper.engineSpeed > targetShiftPoint + 500)
			{
				RacingUIController.ReleaseBootView ();
				isPressed = false;
			}
			if (!isPressed && car.speedHelper.engineSpeed < targetShiftPoint - 1000)
			{
				RacingUIController.PressBootView ();
				isPressed = true;
			}
			yield return 0;
		}
	}
	
	private void OnTipLightUpdate (int tipLevel)
	{
		// Ignores tip levels below 4 and any update outside the Racing status.
		if (tipLevel >= 4 && RacingObserver.INSTANCE.status == RacingProgress.Racing) 
		{
			RacingUIController.ClickGearView ();
			RacingLoader.myCar.GearUp ();
			if (_tipLightCount == 2)
			{
				RacingUIController.ClickNitroView ();
				AudioController.Play ("NPC/10");
			}
			else if (_tipLightCount == 1)
			{
				AudioController.Play ("NPC/9");
			}
			_tipLightCount++;
		}
	}

	private void OnProcessResult (RacingResult result, RacingResultDelegate resultDelegate)
	{
		// The step is advanced before the booth loads.
		resultDelegate.onNext += delegate {
			TutorialData.NextStep();
	
			TutorialController.LoadToTutorialBooth ();
		};
	}
	
	private void OnSubmitResult (RacingResult result, RacingResultDelegate resultDelegate)
	{
		// Ends the race, plays the closing line and logs the end of the FirstRace step.
		RacingController.NotifyFinalEnd (result);

		AudioController.Play ("NPC/11");
		DataAnalysis.LogEndTutorial (TutorialForceStep.FirstRace);
	}

	#endregion
}
