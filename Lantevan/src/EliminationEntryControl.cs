/*
 * Fills the elimination race card (the MenuEliminationRaceEntryView on the same GameObject) from a
 * RacingInfoWarper. It sets the labels and wires the race, help, card-click, lock-tooltip and
 * car-selection callbacks. Each time the object is enabled, it fetches a fresh wrapper from
 * LeagueData by the last tier and race id and runs Setup again. Tutorial trigger events are
 * handled right away when the object is active. Otherwise they are stored and replayed on the next
 * enable. Awake subscribes to TutorialData.onTriggerActive and OnDestroy unsubscribes, so the
 * handler lives exactly as long as the object.
 */
using Lantevan.JallaBex.Protocol.Common;
using System.Collections.Generic;
using UnityEngine;
public class EliminationEntryControl : MonoBehaviour
{
	public static System.Action eventOnCardClick = null;
	private RacingInfoWarper _raceInfo;

	private void Awake()
	{
		view.imageBG = LeagueImageAssetManager.LoadImage("imageElimination");
		TutorialData.onTriggerActive += OnTriggerActive;
	}

	private void OnEnable()
	{
		// Setup has not run yet, so there are no ids to refresh with; any stored trigger stays
		// pending until a later enable.
		if (this._raceInfo == null)
		{
			return;
		}
		// Re-fetches so that race counts and lock state reflect current league data, not the
		// wrapper captured on the last Setup.
		RacingInfoWarper racingInfoWrapper = LeagueData.Instance.GetRacingInfoWrapper(this._raceInfo.tier, this._raceInfo.raceInfoID);
		if (racingInfoWrapper == null)
		{
			return;
		}
		this.Setup(racingInfoWrapper);
		// Replays a trigger that arrived while the object was inactive, then clears the flag so it
		// runs only once.
		if (this._hasTrigger)
		{
			base.StartCoroutine(this.OnTriggerActiveCoroutine(this._step));
			this._hasTrigger = false;
		}
	}

	private void OnDestroy()
	{
		TutorialData.onTriggerActive -= OnTriggerActive;
	}

	public void Setup(RacingInfoWarper wrapper)
	{
		this._raceInfo = wrapper;
		MenuRightEntryBarView.EliminationRaceConfig config = wrapper.ToEliminationRaceConfig();
		this.view.title = config.title;
		this.view.SetDetailTitle(config.level, config.gloryMin, config.gloryMax);
		this.view.isLocked = config.isLocked;
		this.view.SetRaceCount(config.leftRaceCount, config.maxRaceCount);
		if (config.firstReward == null)
		{
			UnityEngine.Debug.LogError("Award is null");
			this.view.SetFirstReward(new RaceRewardWrapper(AwardType.Dollor, 0));
		}
		else
		{
			this.view.SetFirstReward(config.firstReward);
		}
		this.view.SetRaceEvent(delegate
		{
			// Reads the count from the config built by this Setup call, so pressing race with 0
			// races left does nothing.
			if (config.leftRaceCount <= 0)
			{
				return;
			}
			config.onGo();
		});
		this.view.SetHelpEvent(delegate
		{
			HelpCenter.LoadKnockout();
		});
		this.view.SetCardClickEvent(delegate
		{
			AudioController.Play("slide");
			MenuControl.RaceCardClick(TutorialTriggerStep.EliminationRace, base.gameObject);
		});
		this.view.SetLockMaskDownEvent(delegate(TouchWrapper w)
		{
			// Tier and index are shown one-based, e.g. unlockNPCTier 0 looks up "CityName1".
			string cityName = StringConfig.GetString("CityName" + (wrapper.unlockNPCTier + 1));
			string toolTipMessage = string.Format(StringConfig.GetString("UnlockConditionList"), wrapper.unlockNPCIndex + 1, cityName);
			HelpTip.Show(this.view.transform, toolTipMessage, w.position);
		});
		this.view.SetLockMaskUpEvent(delegate
		{
			HelpTip.Hide();
		});
		// The car list is filled only on the first Setup. The click handlers read this._raceInfo
		// when clicked, so they follow whichever wrapper Setup stored last.
		if (this.view.detailView.selectCarListView.itemCountInList <= 0)
		{
			List<CarProfile> cars = GarageProfile.GetCars(UserProfile.currentTier);
			for (int i = 0; i < cars.Count; i++)
			{
				CarProfile profile = cars[i];
				this.view.AddCarItem(profile, delegate(int x)
				{
					this._raceInfo.SetEquipedCar(profile.uuid);
					this.view.SelectCar(GarageProfile.FindCar(x));
				});
			}
		}
		// Falls back to the user's equipped car and writes the choice back to the wrapper, so the
		// race uses the car that is shown.
		CarProfile carProfile = wrapper.equipedCar;
		if (carProfile == null)
		{
			carProfile = UserProfile.equipedCar;
		}
		if (carProfile != null)
		{
			wrapper.SetEquipedCar(carProfile.uuid);
			this.view.SelectCar(carProfile);
		}
		this.view.SetRaceTips(wrapper.isHalfMile, wrapper.noPrompt, wrapper.noNitrous);
		int importanceRaceLevel = wrapper.reputationLevel;
		int tier = wrapper.tier;
		// Replaces the level and range set from config above. For example, reputationLevel 2 shows
		// level 3 with a range from level 2's upgrade reputation to level 3's.
		int upgradeReputation = LevelAndGloryData.GetUpgradeReputation(tier, importanceRaceLevel);
		int nextUpgradeReputation = LevelAndGloryData.GetUpgradeReputation(tier, importanceRaceLevel + 1);
		this.view.SetDetailTitle(importanceRaceLevel + 1, upgradeReputation, nextUpgradeReputation);
		this.view.detailView.oilCost = wrapper.oilCost;
	}

	private IEnumerator<object> OnTriggerActiveCoroutine(TutorialTriggerStep step)
	{
		if (step == TutorialTriggerStep.EliminationRace)
		{
			yield return new WaitForSeconds(0.5f);
			// After a half-second delay, stops if the detail panel is open or the race is still
			// locked.
			if (this.view.isDetaiShow || !this._raceInfo.isUnlocked)
			{
				yield break;
			}
			Vector3 position = base.transform.position;
			MenuControl.MoveRaceList(position.x);
			// Waits one frame after moving the list, so the position read below is taken after the
			// move.
			yield return 0;
			TutriggerMenuRaceUnlockView tutorialView = TutriggerMenuRaceUnlockView.Load();
			tutorialView.Show(new Vector2(base.transform.position.x, base.transform.position.y), this._raceInfo.raw.ConfigHeader.Title);
		}
		yield break;
	}

	private bool _hasTrigger;

	private TutorialTriggerStep _step;

	private void OnTriggerActive(TutorialTriggerStep step)
	{
		// Unity cannot start a coroutine on an inactive object, so the step is stored for OnEnable
		// instead.
		if (base.gameObject.activeInHierarchy)
		{
			base.StartCoroutine(this.OnTriggerActiveCoroutine(step));
		}
		else
		{
			this._hasTrigger = true;
			this._step = step;
		}
	}

	/// <summary>
	/// Looks up the component on every access; it is not cached.
	/// </summary>
	private MenuEliminationRaceEntryView view
	{
		get
		{
			return base.GetComponent<MenuEliminationRaceEntryView>();
		}
	}
}
