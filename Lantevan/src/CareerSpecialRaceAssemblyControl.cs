/*
 * Sets up the random-race and taste-race entries for the current tier and links them to the career
 * selection events. Setup gives each entry its type, lock state, scaled position, unlock text and
 * click handler. A click goes out through CareerEvent and returns through the Awake subscriptions
 * to SelectRandomRace or SelectTasteRace, which move the highlight. Selecting an NPC clears that
 * highlight.
 */
using UnityEngine;

public class CareerSpecialRaceAssemblyControl : MonoBehaviour {

	/// <summary>
	/// Vector2 literals widen to Vector3 with z 0; only x and y are read.
	/// </summary>
	Vector3 randomPos = new Vector2(-344, 33);
	Vector3 challengePos = new Vector2(-347, -131);

	CareerSpecialRaceAssemblyView view{
		get{
			return GetComponent<CareerSpecialRaceAssemblyView>();
		}
	}

	void Awake(){
		CareerEvent.onNPCSelected+=view.HideSelectLight;
		CareerEvent.OnRandomRaceSelected+= SelectRandomRace;
		CareerEvent.OnTasteRaceSelected+= SelectTasteRace;
	}

	void OnDestroy(){
		CareerEvent.onNPCSelected-=view.HideSelectLight;
		CareerEvent.OnRandomRaceSelected-= SelectRandomRace;
		CareerEvent.OnTasteRaceSelected-= SelectTasteRace;
	}

	public void Setup(bool tutorialMode){
		gameObject.SetActive(true); 
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		view.randomRaceView.type = CareerRaceType.RandomRace;
		view.randomRaceView.state = tier.isRandomNPCUnlocked ? CareerRaceStatus.Unlock : CareerRaceStatus.Lock;
		// The unlock animation needs all four conditions together: for example,
		// unlockRandomNPCIndex 1 requires unlockNpcIndex 2, no race cleared in it yet, and a fresh
		// win over the newest NPC.
		if(tier.isRandomNPCUnlocked && tier.unlockNpcIndex == tier.unlockRandomNPCIndex + 1 && tier.unlockRaceIndex == 0 && CareerData.IsWinNewestNPC(tier.tier)){
			view.randomRaceView.ShowUnlockAnimation();
		}
		// Same vertical stretch as the NPC row: y 33 with FitDeltaY 60 gives 33 * 300 / 240 =
		// 41.25.
		view.randomRaceView.pos = new Vector2(randomPos.x,	randomPos.y *(UIFit.FitDeltaY + 240) / 240);
	    view.randomRaceView.tier = UserProfile.currentTier;
		view.randomRaceView.unlockString = RandomRaceData.GetUnlockString();
		// The entry is not highlighted here; the broadcast comes back to SelectRandomRace through
		// the Awake subscription.
		view.randomRaceView.eventOnClick = (() =>{
			AudioController.Play("npcSelect");
			CareerEvent.SelectRandomRace();

		});

		view.challengeRaceView.type = CareerRaceType.TasteRace;
		view.challengeRaceView.unlockString = TasteRaceData.GetUnlockString();
		view.challengeRaceView.state = tier.isTasteNPCUnlocked ? CareerRaceStatus.Unlock : CareerRaceStatus.Lock;
		if(tier.isTasteNPCUnlocked && tier.unlockNpcIndex == tier.unlockTasteNPCIndex + 1  && tier.unlockRaceIndex == 0 && CareerData.IsWinNewestNPC(tier.tier)){
			view.challengeRaceView.ShowUnlockAnimation();
		}
		view.challengeRaceView.pos = new Vector2(challengePos.x,	challengePos.y * (UIFit.FitDeltaY + 240) / 240);
		view.challengeRaceView.tier = UserProfile.currentTier;
		view.challengeRaceView.eventOnClick = (() =>{
			AudioController.Play("npcSelect");
			CareerEvent.SelectTasteRace();
		});

		view.isChallengeViewVisible = tier.isTasteNPCAppear;
        // With no random-race data for the tier, the entry stays hidden whatever isRandomNPCAppear
        // says.
        if (RandomRaceData.GetRandomRaceTier(UserProfile.currentTier) == null)
        {
            view.isRandomViewVisible = false;
        }
        else
        {
            view.isRandomViewVisible = tier.isRandomNPCAppear;
        }

	}

	public void SelectRandomRace(){
		view.SelectNPC(CareerRaceType.RandomRace);
	}

	public void SelectTasteRace(){
		view.SelectNPC(CareerRaceType.TasteRace);
	}
	
}
