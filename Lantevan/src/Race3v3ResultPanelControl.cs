/*
 * Runs the three-round result panel of a 3v3 race by reacting to Race3v3Director page changes.
 * Awake links each round's replay button and the exit button. OnDestroy removes the page listener.
 * A change to the Result page shows rounds up to the current one, and a change to the Replay page
 * shows all three with their replay results.
 */
using UnityEngine;

public class Race3v3ResultPanelControl:MonoBehaviour
{
	private Race3v3ResultPanelView _view;

	public Race3v3ResultPanelView view
	{
		get
		{
			if (_view == null){
				_view = GetComponent<Race3v3ResultPanelView>();
			}
			return _view;
		}
	}

	private void Awake()
	{
		Race3v3Director.onPageChanged += OnRace3v3PageChanged;
		for (int i=0; i<3; i++) {
			// Copies the loop index so each closure keeps its own round number.
			var round = i;
			var item = view.roundList [round];
			item.SetReplayClickEvent (() => {
				Race3v3Util.ToReplay(round);
			});
		}
		view.SetExitEvent (() => {
			Race3v3Director.Back();
		});
	}

	private void OnDestroy()
	{
		Race3v3Director.onPageChanged -= OnRace3v3PageChanged;
	}

	private void OnRace3v3PageChanged(Race3v3Director.PageType from,Race3v3Director.PageType to){
		switch (to) {
		case Race3v3Director.PageType.Result:
			SetupForResultPage();
			break;
		case Race3v3Director.PageType.Replay:
			SetupForReplayPage();
			break;
		}
	}

	private void SetupForResultPage(){
		for (int i = 0; i < 3; i++) {
			var index = i;
			var item = view.roundList[index];
			item.showReplay = false;
			// Earlier rounds show their stored result at once. The current round animates with an
			// unknown result and starts the race when the animation ends. Later rounds stay
			// hidden.
			if (index < Race3v3Data.currentRoundIndex){
				item.isShowed = true;
				item.roundResult = Race3v3Data.GetRoundResult(index);
				item.ShowImmediate();
			}else if (index == Race3v3Data.currentRoundIndex){
				item.isShowed = true;
				item.roundResult = Race3v3RoundResult.Unkown;
                StartCoroutine(item.Show(()=>{
                    Race3v3Util.ToRace();
                }));
			}else{
				item.isShowed = false;
			}
		}

		// The panel counts as finished only once the round index reaches 3.
		if (Race3v3Data.currentRoundIndex < 3){
			view.hasFinished = false;
		}else{
			view.hasFinished = true;
		}
	}

    private void SetupForReplayPage(){
		for (int i = 0; i < 3; i++) {
			var index = i;
			var item = view.roundList[index];
			item.isShowed = true;
			item.showReplay = true;
            item.roundResult = Race3v3Util.GetReplayRoundResult(index);
			item.ShowImmediate();
		}
		view.hasFinished = true;
	}
}
