/*
 * Plays the boot tutorial story. Show hides every chapter, then a coroutine reveals the chapters
 * in array order and waits for each one's isDone. After the second chapter, a looping engine sound
 * also starts. The story ends either when the last chapter finishes or when skip is pressed. Both
 * paths run CompleteStory, which marks completion, advances the tutorial step and loads the
 * tutorial race.
 */
using UnityEngine;
using System.Collections;

public class BootStoryView : MonoBehaviour {
	[SerializeField]
	private TouchableObject _skipButton;
	[SerializeField]
	private StoryChapterView[] _storys;
	
	private int _chapterIndex;
	private bool _isCompleted;
	private FmodEnginePlayer _player;
	private IEnumerator _anim;
	public bool isCompleted
	{
		get{ return _isCompleted; }
	}
	
	private void Awake()
	{
		AudioController.FadeBackgroundTo("peopleNoise");
		_skipButton.SetClickEvent(()=>
		{
			// The chapter coroutine is stopped first so it cannot reach its own CompleteStory call
			// later.
			if(_anim != null) StopCoroutine(_anim);
			CompleteStory();
		});
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_isCompleted = false;
		for(int i=0; i<_storys.Length; i++)
		{
			_storys[i].Hide();
		}
		_anim = Anim();
		StartCoroutine(_anim);
	}
	
	IEnumerator Anim()
	{
		for(int i=0; i < _storys.Length; i ++)
		{
			_storys[i].Show();
			while(!_storys[i].isDone)
				yield return null;
			if(i == 1) StartCoroutine(StartEngineSound());
		}
		
		CompleteStory();
	}

	private void CompleteStory()
	{
		DataAnalysis.LogEndTutorial(TutorialForceStep.Story);
		
		_isCompleted = true;
		TutorialData.NextStep();
		TutorialController.LoadToTutorialRacing();
	}
	
	IEnumerator StartEngineSound()
	{
		_player = new FmodEnginePlayer(4);
		_player.Start();
		_player.volumeFactor = 0.8f;
		
		_player.SetVolume(0.7f);
		
		float engineSpeed = 1000;
		while(true)
		{
			// The speed rises 400 per second. Above 6000 the volume fades linearly to zero at
			// 6500, so 6250 gives 250/500*0.7 = 0.35. Past 6500 the speed jumps back to 3000 at
			// volume 0.7.
			engineSpeed += Time.deltaTime * 400;
			if(engineSpeed > 6500)
			{
				engineSpeed = 3000;
				_player.SetVolume(0.7f);
			}
			if(engineSpeed>6000)
			{
				_player.SetVolume((6500-engineSpeed)/500f*0.7f);
			}
			_player.SetEngineSpeed(engineSpeed);
			yield return null;
		}
	}
	
	private void OnDestroy() 
	{
		// The player only exists once the second chapter has finished, so it may still be null
		// here.
		if(_player!=null)
		{
			_player.Stop();
			_player.Destroy();
		}
	}
	
	public static BootStoryView Load()
	{ 
		var go = GameObject.Instantiate(UIPrefabManager.Load("Tutorial/BootStoryView")) as GameObject;
        return go.GetComponent<BootStoryView>();
	}
}
