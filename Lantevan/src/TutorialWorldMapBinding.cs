/*
 * Hooks world-map events to run the map tutorials. Awake subscribes to three static
 * WorldMapController delegates and OnDestroy removes the same handlers. On each load, OnLoadDone
 * tries the tutorials in a fixed priority order and shows a guide dialog for at most one of them,
 * and selecting a league can show a no-tips or no-nitrous dialog. Each of those dialogs disables
 * the back event while it is open, and its OK callback marks the tutorial done and re-enables
 * back. The career entry path instead chains a dialog, a mask with a pass-through hole, a
 * highlight and an arrow, and all of these are unloaded when the career button is clicked, which
 * advances the tutorial step.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using UnityEngine;

public class TutorialWorldMapBinding : MonoBehaviour
{
	private WorldMap worldMap;

	/// <summary>
	/// Each matching branch of ShowNewRaceTip overwrites this flag. For any other tutorial kind it
	/// keeps its previous value, which starts as true.
	/// </summary>
	private bool needShowARaceTip = true;

	private void Awake()
	{
		WorldMapController.delegateOnLeagueSelected += new Action<LeagueSetting>(this.OnLeagueSelected);
		WorldMapController.delegateOnLoadDone += new Action(this.OnLoadDone);
		WorldMapController.delegateOnClickCareerRacing += new Action(this.OnClickCareerRacing);
		// Cached once here; ShowCareerRacingTip and ShowNewRaceTip read the map's button
		// transforms from it.
		this.worldMap = base.GetComponent<WorldMap>();
	}

	private void OnDestroy()
	{
		// Removing with a new delegate of the same method works because delegate equality compares
		// the target and the method.
		WorldMapController.delegateOnLeagueSelected -= new Action<LeagueSetting>(this.OnLeagueSelected);
		WorldMapController.delegateOnLoadDone -= new Action(this.OnLoadDone);
		WorldMapController.delegateOnClickCareerRacing -= new Action(this.OnClickCareerRacing);
	}

	private void OnLoadDone()
	{
		// Buttons are re-enabled on every load because ShowIntroduceDialog disables the other race
		// buttons for the career step.
		WorldMapController.CanClickCareerRaceButton = true;
		WorldMapController.CanClickOtherRaceButton = true;
		// The career entry check comes first. Only when it fails are the other checks tried in
		// order, and the first one that passes is shown, so at most one dialog opens per load.
		if (TutorialController.step == TutorialController.TutorialStep.CarrerEntry)
		{
			this.ShowIntroduceDialog();
			// Back is disabled while the dialog is up. The new-race, no-tips and no-nitrous
			// dialogs re-enable it from their OK callback.
			BackController.CanTriggerBackEvent = false;
		}
		else if (TutorialController.CheckRankRaceTutorial())
		{
			this.ShowNewRaceDialog(TutorialController.TriggerTutorial.RankRace);
			BackController.CanTriggerBackEvent = false;
		}
		else if (TutorialController.CheckChallengeRaceFriendTutorial())
		{
			this.ShowNewRaceDialog(TutorialController.TriggerTutorial.ChallengeRaceFriend);
			BackController.CanTriggerBackEvent = false;
		}
		else if (TutorialController.CheckChallengeRaceWorldTutorial())
		{
			this.ShowNewRaceDialog(TutorialController.TriggerTutorial.ChallengeRaceWorld);
			BackController.CanTriggerBackEvent = false;
		}
		else if (TutorialController.CheckEliminationRaceTutorial())
		{
			this.ShowNewRaceDialog(TutorialController.TriggerTutorial.EliminationRace);
			BackController.CanTriggerBackEvent = false;
		}
		else if (TutorialController.CheckRandomRaceTutorial())
		{
			this.ShowNewRaceDialog(TutorialController.TriggerTutorial.RandomRace);
			BackController.CanTriggerBackEvent = false;
		}
	}

	private void OnLeagueSelected(LeagueSetting _setting)
	{
		// If this tips branch does not fire, whether because tips are allowed or its check fails,
		// the nitrous branch is tried next.
		if (!_setting.allowTips && TutorialController.CheckNoTipTutorial())
		{
			this.ShowNoTipDialog();
			BackController.CanTriggerBackEvent = false;
		}
		else if (!_setting.allowNitrous && TutorialController.CheckNoNitroTutorial())
		{
			this.ShowNoNitroDialog();
			BackController.CanTriggerBackEvent = false;
		}
	}

	/// <summary>
	/// Leaves only the career button clickable while this tutorial runs. Pressing OK leads on to
	/// ShowCareerRacingTip.
	/// </summary>
	private void ShowIntroduceDialog()
	{
		WorldMapController.CanClickCareerRaceButton = true;
		WorldMapController.CanClickOtherRaceButton = false;
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutorialGuideDialogSetting = new TutorialGuideDialogSetting();
		tutorialGuideDialogSetting.onOK = delegate
		{
			this.ShowCareerRacingTip();
		};
		tutorialGuideDialogSetting.guideName = "BBD";
		tutorialGuideDialogSetting.title = "WORLD MAP";
		tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialCareer");
		tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.CareerRace;
		tutorialGuideDialog.Setup(tutorialGuideDialogSetting);
		tutorialGuideDialog.Show(true);
		AudioController.PlayNpc(8);
	}

	private void ShowCareerRacingTip()
	{
		// The training button's world position and y scale size everything below, so the hole and
		// the highlight follow the button's scale.
		Vector3 position = this.worldMap.training.position;
		float scaleY = this.worldMap.training.localScale.y;
		TutorialMask tutorialMask = TutorialController.LoadMask();
		// The pass rect is a 143 by 45 box, scaled by scaleY, centred 0.9 right of the button and
		// 12.89 * scaleY above it. Rect takes the minimum corner, so half the width and height are
		// subtracted. For example, scaleY 1 with the button at the origin gives a rect starting at
		// (-70.6, -9.61) with size 143 by 45.
		tutorialMask.passRect = new Rect(position.x + 0.9f - 143f * scaleY / 2f, position.y + 12.89f * scaleY - 45f * scaleY / 2f, 143f * scaleY, 45f * scaleY);
		tutorialMask.rect.meshWrapper.Color = new Color(0f, 0f, 0f, 0.39215687f);
		// The empty callback means passing through the hole does nothing here, and cleanup happens
		// in OnClickCareerRacing instead.
		tutorialMask.onPassRectActive = delegate
		{
		};
		TutorialHighLight tutorialHighLight = TutorialController.LoadHighLight();
		TutorialHighLightSetting tutorialHighLightSetting = new TutorialHighLightSetting();
		// Uses the same centre and size as the pass rect, so the highlight frames exactly the
		// clickable hole.
		tutorialHighLightSetting.position = new Vector2(position.x + 0.9f, position.y + 12.89f * scaleY);
		tutorialHighLightSetting.rect = new Vector2(143f * scaleY, 45f * scaleY);
		tutorialHighLight.Setup(tutorialHighLightSetting);
		TutorialArrow tutorialArrow = TutorialController.LoadArrow();
		TutorialArrowSetting tutorialArrowSetting = new TutorialArrowSetting();
		// The arrow sits 100 units above the button, rotated 270 degrees on z, with from and to
		// offsets of (0, -30, 0) and the origin.
		tutorialArrowSetting.position = new Vector2(position.x, position.y + 100f);
		tutorialArrowSetting.rotation = new Vector3(0f, 0f, 270f);
		tutorialArrowSetting.toPosition = new Vector3(0f, 0f, 0f);
		tutorialArrowSetting.fromPosition = new Vector3(0f, -30f, 0f);
		tutorialArrow.Setup(tutorialArrowSetting);
		tutorialArrow.Show();
	}

	/// <summary>
	/// This acts only during the career entry step, so clicks at other steps leave the tutorial
	/// objects alone. It removes all four helpers and then advances the step.
	/// </summary>
	private void OnClickCareerRacing()
	{
		if (TutorialController.step == TutorialController.TutorialStep.CarrerEntry)
		{
			TutorialController.UnloadMask();
			TutorialController.UnloadGuideDialog();
			TutorialController.UnloadArrow();
			TutorialController.UnloadHighLight();
			TutorialController.NextStep();
		}
	}

	private void ShowNoTipDialog()
	{
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutorialGuideDialogSetting = new TutorialGuideDialogSetting();
		// OK unloads every tutorial object, marks NoTip done and re-enables back.
		tutorialGuideDialogSetting.onOK = delegate
		{
			TutorialController.UnloadAll();
			TutorialController.MarkDone(TutorialController.TriggerTutorial.NoTip);
			BackController.CanTriggerBackEvent = true;
		};
		tutorialGuideDialogSetting.guideName = "BBD";
		tutorialGuideDialogSetting.title = "WORLD MAP";
		tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialNoTips");
		tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.NoTip;
		tutorialGuideDialog.Setup(tutorialGuideDialogSetting);
		tutorialGuideDialog.Show(true);
		AudioController.PlayNpc(23);
	}

	private void ShowNoNitroDialog()
	{
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutorialGuideDialogSetting = new TutorialGuideDialogSetting();
		tutorialGuideDialogSetting.onOK = delegate
		{
			TutorialController.UnloadAll();
			TutorialController.MarkDone(TutorialController.TriggerTutorial.NoNitro);
			BackController.CanTriggerBackEvent = true;
		};
		tutorialGuideDialogSetting.guideName = "BBD";
		tutorialGuideDialogSetting.title = "WORLD MAP";
		tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialNoNitrous");
		tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.NoNitro;
		tutorialGuideDialog.Setup(tutorialGuideDialogSetting);
		tutorialGuideDialog.Show(true);
		AudioController.PlayNpc(24);
	}

	/// <summary>
	/// The argument is copied into a local that the OK delegate captures. Each tutorial kind gets
	/// its own string key, icon and audio cue, and any other value leaves the message empty with no
	/// icon or audio set.
	/// </summary>
	private void ShowNewRaceDialog(TutorialController.TriggerTutorial _leagueType)
	{
		TutorialController.TriggerTutorial leagueType = _leagueType;
		TutorialGuideDialog tutorialGuideDialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting tutorialGuideDialogSetting = new TutorialGuideDialogSetting();
		if (leagueType == TutorialController.TriggerTutorial.RankRace)
		{
			tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialRankingMode");
			tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.RankRace;
			AudioController.PlayNpc(17);
		}
		else if (leagueType == TutorialController.TriggerTutorial.ChallengeRaceFriend)
		{
			tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialFriendMode");
			tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.ChallegenFriendRace;
			AudioController.PlayNpc(19);
		}
		else if (leagueType == TutorialController.TriggerTutorial.ChallengeRaceWorld)
		{
			tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialStrangerMode");
			tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.ChallengeWorldRace;
			AudioController.PlayNpc(20);
		}
		else if (leagueType == TutorialController.TriggerTutorial.EliminationRace)
		{
			tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialKnockoutMode");
			tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.EliminationRace;
			AudioController.PlayNpc(21);
		}
		else if (leagueType == TutorialController.TriggerTutorial.RandomRace)
		{
			tutorialGuideDialogSetting.message = StringConfig.GetString("tutorialNpc");
			tutorialGuideDialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.RandomRace;
			AudioController.PlayNpc(22);
		}
		else
		{
			tutorialGuideDialogSetting.message = string.Empty;
		}
		// OK shows the arrow tip, marks this tutorial done and re-enables back.
		tutorialGuideDialogSetting.onOK = delegate
		{
			this.ShowNewRaceTip(leagueType);
			TutorialController.MarkDone(leagueType);
			BackController.CanTriggerBackEvent = true;
		};
		tutorialGuideDialogSetting.guideName = "BBD";
		tutorialGuideDialogSetting.title = "WORLD MAP";
		tutorialGuideDialog.Setup(tutorialGuideDialogSetting);
		tutorialGuideDialog.Show(true);
	}

	private void ShowNewRaceTip(TutorialController.TriggerTutorial _triggerType)
	{
		TutorialMask tutorialMask = TutorialController.LoadMask();
		// A 1000 by 1000 hole centred on the origin lets touches through almost everywhere, and
		// when it fires the mask and arrow are unloaded.
		tutorialMask.passRect = new Rect(-500f, -500f, 1000f, 1000f);
		tutorialMask.onPassRectActive = delegate
		{
			TutorialController.UnloadMask();
			TutorialController.UnloadArrow();
		};
		TutorialArrow tutorialArrow = TutorialController.LoadArrow();
		TutorialArrowSetting tutorialArrowSetting = new TutorialArrowSetting();
		tutorialArrowSetting.position = new Vector2(25f, 80f);
		tutorialArrowSetting.rotation = new Vector3(0f, 0f, 270f);
		tutorialArrowSetting.toPosition = new Vector3(0f, 30f, 0f);
		tutorialArrowSetting.fromPosition = new Vector3(0f, 0f, 0f);
		tutorialArrow.Setup(tutorialArrowSetting);
		// The arrow is reparented under the map object for this tutorial kind so that it follows
		// that object. If that object is null, the flag is cleared and the arrow is hidden
		// instead.
		if (_triggerType == TutorialController.TriggerTutorial.RankRace)
		{
			if (this.worldMap.cup != null)
			{
				tutorialArrow.transform.parent = this.worldMap.cup;
				this.needShowARaceTip = true;
			}
			else
			{
				this.needShowARaceTip = false;
			}
		}
		else if (_triggerType == TutorialController.TriggerTutorial.ChallengeRaceFriend)
		{
			if (this.worldMap.challengeFriend != null)
			{
				tutorialArrow.transform.parent = this.worldMap.challengeFriend;
				this.needShowARaceTip = true;
			}
			else
			{
				this.needShowARaceTip = false;
			}
		}
		else if (_triggerType == TutorialController.TriggerTutorial.ChallengeRaceWorld)
		{
			if (this.worldMap.challenge != null)
			{
				tutorialArrow.transform.parent = this.worldMap.challenge;
				this.needShowARaceTip = true;
			}
			else
			{
				this.needShowARaceTip = false;
			}
		}
		else if (_triggerType == TutorialController.TriggerTutorial.EliminationRace)
		{
			if (this.worldMap.starCup != null)
			{
				tutorialArrow.transform.parent = this.worldMap.starCup;
				this.needShowARaceTip = true;
			}
			else
			{
				this.needShowARaceTip = false;
			}
		}
		else if (_triggerType == TutorialController.TriggerTutorial.RandomRace)
		{
			if (this.worldMap.randomRace != null)
			{
				tutorialArrow.transform.parent = this.worldMap.randomRace;
				this.needShowARaceTip = true;
			}
			else
			{
				this.needShowARaceTip = false;
			}
		}
		// This is set after reparenting, so (25, 80, -10) is relative to the chosen map object
		// whenever one was found.
		tutorialArrow.transform.localPosition = new Vector3(25f, 80f, -10f);
		if (this.needShowARaceTip)
		{
			tutorialArrow.Show();
		}
		else
		{
			tutorialArrow.Hide();
		}
	}
}
