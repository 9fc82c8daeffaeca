/*
 * Static helpers for activity tasks and the approach race. Each request shows the networking
 * indicator and hides it in its response callback. CompleteActTask marks the award as taken and
 * runs onDone, and only then swaps in the next task, so onDone still sees the old data.
 * GoApproachRace spends fuel and loads the race scene with the chosen NPC's replay as the
 * opponent.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.JallaBex.Protocol.Common;

public class ActivityUtil
{
	public static void ReqActTaskData(System.Action onDone)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestActTask(
			(rsp)=>{
			DialogManager.HideNetworking();
			ActivityData.UpdateActTaskInfo(rsp);
			if(onDone != null)
			{
				onDone();
			}
		});
	}

	public static void CompleteActTask(ActTaskDetail task, System.Action onDone = null)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestCollectActTaskAward(task.TaskCategoryId, task.TaskId, (rsp)=>{
			DialogManager.HideNetworking();
			task.AwardEnd = true;
			if(onDone != null)
			{
				onDone();
			}
			// ReplaceActTask updates the stored task data and then notifies listeners with both
			// the old and the new record.
			ReplaceActTask(task, rsp.NextTaskDetail);
		});
	}

	static void ReplaceActTask(ActTaskDetail oldActTask, ActTaskDetail newActTask)
	{
		ActivityData.UpdateTask(oldActTask, newActTask);
		ActivityEvent.NotifyActTaskUpdate(oldActTask, newActTask);
	}

	public static void GoApproachRace(ApproachNpcBean npc)
	{
		int costFuel = ActivityData.approachDetail.Oil;
		// When this returns true, the method stops before any fuel is spent or any scene is
		// loaded.
		if(UserProfile.CheckIsFuelShortOrPopDialog(costFuel))
		{
			return;
		}
		AudioController.Play("engineboot");
		Lantevan.Jallabex.Protocol.Race.CarReplayData replay = npc.Replay;
		// The fuel cost comes from the current approach detail and is taken off locally before the
		// race loads.
		UserProfile.fuel -= costFuel;
		RacingLoadSetting racingLoadSetting = new RacingLoadSetting(Lantevan.Jallabex.Protocol.Race.RacingType.Approach,false,Lantevan.Jallabex.Protocol.Race.RacingLen.ForthMile);
		CarProfile carProfile = GarageProfile.GetEquipedCar(UserProfile.currentTier);
		racingLoadSetting.myCarProfile = carProfile;
		racingLoadSetting.oppReplay = CarReplay.From(replay);
		racingLoadSetting.myInfo = PlayerInfo.FromCurrentUserProfile();
		racingLoadSetting.oppInfo = new PlayerInfo(0, npc.NPCName, new ReputationLevel(), npc.NPCAvatarID, null, 0, true);
		// Both branches load RaceNight. They differ only in the third argument, which is false
		// when RaceNight is already the current scene.
		if(SceneController.current == SceneController.Type.RaceNight)
		{
			SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, false, SceneLoadType.Scene);
		}
		else
		{
			SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, true, SceneLoadType.Scene);
		}
	}
}
