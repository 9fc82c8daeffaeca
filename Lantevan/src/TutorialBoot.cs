/*
 * Survives scene loads and, on Start, tries Game Center auto-binding. It then sends the player to
 * the scene for the tutorial step saved in TutorialData.forceStep. Load destroys any earlier
 * instance's GameObject before making a new one, so one bootstrapper is kept.
 */
using UnityEngine;

public class TutorialBoot : MonoBehaviour
{
	private static TutorialBoot _instance;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
    {
        LogonController.TryAutoBindToGameCenter();
        // A forceStep matching none of these five cases leads to no scene change at all.
        if (TutorialData.forceStep == TutorialForceStep.Story)
        {
            //did not finish story tutorial go to story
            BootStoryView bootStory = BootStoryView.Load();
            bootStory.Show();
        }
        else if (TutorialData.forceStep == TutorialForceStep.FirstRace)
        {
            TutorialController.LoadToTutorialRacing();
        }else if (TutorialData.forceStep == TutorialForceStep.SelectCar)
        {
            TutorialController.LoadToTutorialBooth();
        }else if (TutorialData.forceStep == TutorialForceStep.CareerEntry)
        {
            SceneController.ToScene(SceneController.Type.Menu,null, false, SceneLoadType.Boot);
        }else if (TutorialData.forceStep == TutorialForceStep.Career)
        {
            // Career differs from CareerEntry only in the flag and load type passed to ToScene.
            SceneController.ToScene(SceneController.Type.Menu,null, true, SceneLoadType.Scene);
        }
	}
	
	public static TutorialBoot Load()
	{
		if(_instance != null)
        {
			Destroy(_instance.gameObject);
		}
		_instance = new GameObject("TutorialBoot").AddComponent<TutorialBoot>();
		return _instance;
	}
}
