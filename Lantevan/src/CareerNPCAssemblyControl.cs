/*
 * Builds the row of NPC buttons for the current career tier and keeps their highlight in step with
 * other selections. Setup walks each level of the tier, works out its status, screen position and
 * click handler, and hands them to the sibling view, which is fetched anew on every access. A
 * click stores the chosen index on the tier and broadcasts the level. While a taste or random race
 * is selected, the NPC highlight is hidden through event subscriptions added in Awake and removed
 * in OnDestroy.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceCareer;

public class CareerNPCAssemblyControl : MonoBehaviour {

	/// <summary>
	/// One anchor per level slot, read by level index in Setup, so it lays out at most five levels.
	/// </summary>
	Vector2[] positions = new Vector2[]{
		new Vector2(-265, 135),
		new Vector2(-119, 129),
		new Vector2(-4, 65),
		new Vector2(-191, -65),
		new Vector2(56, -85)
	};

	public CareerNPCAssemblyView view{
		get{
			return GetComponent<CareerNPCAssemblyView>();
		}
	}

	void Awake(){
		CareerEvent.OnTasteRaceSelected+=view.HideSelectLight;
		CareerEvent.OnRandomRaceSelected+=view.HideSelectLight;
	}

	void OnDestroy(){
		CareerEvent.OnTasteRaceSelected-=view.HideSelectLight;
		CareerEvent.OnRandomRaceSelected-=view.HideSelectLight;
	}

	public void Setup(bool tutorialMode){
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		view.currentNpcIndex = tier.unlockNpcIndex;
		int levelCount = tier.levelCount;
		for(int i = 0; i < levelCount; i++){
			CareerLevelWrapper level = tier.GetLevel(i);
			CareerNPC npc = level.NPC;
			CareerNPCAssemblyView.NPCSetting setting = new CareerNPCAssemblyView.NPCSetting();
			setting.avatarID = npc.NPCAvatarID;
			setting.name = npc.NPCName;
			// Only y is stretched for the screen: with FitDeltaY 60, y 135 becomes 135 * 300 / 240
			// = 168.75, and with 0 it stays 135.
			setting.position = new Vector2(positions[i].x, positions[i].y * (UIFit.FitDeltaY + 240) / 240);
			// With unlockNpcIndex 2, levels 0 and 1 are passed (complete once remainCount is 0),
			// level 2 is current and 3 and 4 are locked.
			if(i < tier.unlockNpcIndex){
				setting.status = CareerRaceStatus.Unlock;
				if(level.remainCount == 0){
					setting.status = CareerRaceStatus.Complete;
				}
			}else if(i == tier.unlockNpcIndex){
				setting.status = CareerRaceStatus.Current;
				setting.progress = level.raceLevel;
			}else{
				setting.status = CareerRaceStatus.Lock;
			}
			setting.needProgressAnimation = CareerData.IsWinNewestNPC(tier.tier);
			// A for loop shares one i across iterations, so each lambda needs its own copy or
			// every click would select the final value.
			int index = i;
			setting.clickEvent = (() =>{
				SelectNPC(index);
			});
			view.SetNPCInfo(setting, i);
		}
		view.ShowAllNPC();
		if(tutorialMode){
			OnTutorialStart();
		}
	}

	public void SelectNPC(int index){
		view.SelectNPC(index);
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		tier.selectIndex = index;
		CareerLevelWrapper level = tier.GetLevel(index);
		CareerEvent.NotifyNPCSelected(level);
		AudioController.Play("npcSelect");
	}

	void OnTutorialStart(){
		view.DisableAllNPC();
	}
}
