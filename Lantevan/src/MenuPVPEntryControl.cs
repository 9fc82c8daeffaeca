/*
 * Controls the PVP race card. Awake sets the search cost and dollar reward, binds the race click
 * and subscribes to tutorial triggers. Setup applies the lock state and its unlock hint. A PVP
 * tutorial trigger runs a coroutine that scrolls the race list to the card and shows a pointer
 * view. If the card is inactive when the trigger fires, the step is stored and replayed from
 * OnEnable.
 */
using UnityEngine;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class MenuPVPEntryControl : MonoBehaviour {
	
	private	TutriggerMenuRaceUnlockView	_tuTriggerView;

	private	bool	_hasTrigger;

	private	TutorialTriggerStep	_step;
	
	public MenuPVPEntryView view
	{
		get
		{
			return GetComponent<MenuPVPEntryView>();
		}
	}
	
	void Awake ()
	{
		view.SetCost			(AwardType.Dollor,PVPController.GetSearchCost(UserProfile.currentTier));
		view.rewardType			= AwardType.Dollor;
		// The click first completes the PVP tutorial trigger and removes its pointer. It then goes
		// to the PVP page only if the tier has an equipped car and the cash check does not report
		// a shortfall for the search cost.
		view.SetRaceEvent		(()=>
		                         {
			                     AudioController.PlayButtonClick();
								TutorialData.CompleteTrigger(TutorialTriggerStep.PVP);

								if(_tuTriggerView != null)
								{
									_tuTriggerView.DestroySelf();
								}

			
			                     if(GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier))
		                     	{
									if(UserProfile.CheckCashShortOrPopDialog(PVPController.GetSearchCost(UserProfile.currentTier)))
									{
										return;
									}
                                    MenuDirector.ToPage(MenuDirector.PageType.PVP);
                                    DataAnalysis.LogJoinRace(Lantevan.Jallabex.Protocol.Race.RacingType.PVP, "PVP", UserProfile.currentTier);
                                }
		                         });

		TutorialData.onTriggerActive += OnTriggerActive;
	}
	
	void OnDestroy()
	{
		TutorialData.onTriggerActive -= OnTriggerActive;
	}
	public	void	Setup()
	{
		view.isLocked			= !PVPController.isPVPUnlocked;
		view.SetLockMaskDownEvent(
			(TouchWrapper w)=>
		{
			// Tier and NPC index are held 0-based and shown 1-based; for example, unlockTier 2
			// reads the CityName3 string.
			string cityName = StringConfig.GetString("CityName"+(PVPController.unlockTier+1));
			string tip		=	string.Format(StringConfig.GetString("UnlockConditionList"),PVPController.unlockNpcIndex+1,cityName);
			HelpTip.Show(view.transform,tip,w.position);
		});
		view.SetLockMaskUpEvent(()=>
		{
			HelpTip.Hide();
		});
	}

	private	IEnumerator	OnTriggerActiveCoroutine(TutorialTriggerStep step)
	{
		if(step == TutorialTriggerStep.PVP)
		{
			// The half-second wait comes before both the unlock check and the scroll.
			yield return new WaitForSeconds(0.5f);

			if(!PVPController.isPVPUnlocked)
			{
				// If PVP is still locked, the coroutine ends without clearing _hasTrigger, so a
				// stored trigger is tried again on the next enable.
				yield break;
			}

			Vector3 pvpEntryPosition = view.transform.position;
			MenuControl.MoveRaceList(pvpEntryPosition.x);

			// After one frame the card's position is read again to place the pointer.
			yield return 0;

		_tuTriggerView	= TutriggerMenuRaceUnlockView.Load();
		_tuTriggerView.Show(new Vector2(view.transform.position.x,view.transform.position.y),StringConfig.GetString("PVPRaceName"));
			_hasTrigger	= false;
		}
	}

	void	OnTriggerActive(TutorialTriggerStep step)
	{
		// A coroutine cannot be started on an inactive object, so the step is kept for OnEnable.
		if(gameObject.activeInHierarchy)
		{
			StartCoroutine(OnTriggerActiveCoroutine(step));
		}
		else
		{
			_hasTrigger	= true;
			_step		= step;
		}
	}

	void	OnEnable()
	{
		if(_hasTrigger)
		{
			StartCoroutine(OnTriggerActiveCoroutine(_step));
		}
	}
}
