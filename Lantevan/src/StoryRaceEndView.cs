/*
 * Waits hidden until the end page is shown, then fades a mask in over one second. After the fade
 * it goes back for elimination races, or advances the tutorial to the booth otherwise.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class StoryRaceEndView : MonoBehaviour {
	[SerializeField]
	private RGBARectangle _mask;
	
	private void Awake()
	{
		EndPageController.delegateOnShow += OnShow;
		gameObject.SetActive(false);
	}
	
	private void OnDestroy()
	{
		// The handler sits on a static delegate, so removing it here stops calls into a destroyed
		// view.
		EndPageController.delegateOnShow -= OnShow;
	}
	
	private void OnShow(RacingResult result)
	{
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0, 0, -300);
		OnFadeIn(0);
		// iTween calls OnFadeIn and OnFadeComplete by name, so renaming either method silently
		// breaks the fade.
		iTween.ValueTo(gameObject, iTween.Hash("onupdate", "OnFadeIn",
		                                       "time", 1f,
		                                       "from", 0,
		                                       "to", 1,
		                                       "oncomplete", "OnFadeComplete"));
	}
	
	private void OnFadeIn(float progress)
	{
		_mask.meshWrapper.alpha = progress;
	}
	
	private void OnFadeComplete()
	{
		if(RacingController.racingType == RacingType.Elimination)
		{
			SceneController.Back();
		}
		else
		{
			TutorialData.NextStep();
			TutorialController.LoadToTutorialBooth();
		}
	}
	
	public static StoryRaceEndView Load()
	{ 
		var go = GameObject.Instantiate(UIPrefabManager.Load("Race/StoryEnd")) as GameObject;
        return go.GetComponent<StoryRaceEndView>();
	}
}
