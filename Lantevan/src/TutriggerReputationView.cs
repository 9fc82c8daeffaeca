/*
 * Shows a masked pointer dialog for the reputation tutorial trigger. The view destroys itself when
 * TutorialData reports the ReputationEnter step completed. Load creates the host object, and Awake
 * positions it and subscribes. Show builds the dialog on its first call and reuses it afterwards.
 */
using UnityEngine;

public class TutriggerReputationView : MonoBehaviour {
	private TutorialPersonDialogWithMask _dialog;

    private void Awake()
    {
		transform.localPosition = new Vector3(0f, 0f, -170f);
       	TutorialData.onTriggerCompleted += OnTriggerCompleted;
    }
    
	private void OnDestroy()
	{
		TutorialData.onTriggerCompleted -= OnTriggerCompleted;
	}
    
	void OnTriggerCompleted(TutorialTriggerStep step)
    {
        switch (step)
        {
            case TutorialTriggerStep.ReputationEnter: DestroySelf();
                break;
            default:
                break;
        }
    }
    
	public void Show(System.Action action)
    {
        if (_dialog == null)
        {
            _dialog = TutorialPersonDialogWithMask.Load();
            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            var setting = new TutorialPersonDialogSetting();
            setting.message = "NewTutorialTrigger15";
            setting.direction = TutorialArrowDirection.Left;
            setting.limitedMessageWidth = 400f;
            // This second assignment replaces Left, so the arrow points Up.
            setting.direction = TutorialArrowDirection.Up;
            var fixOffset = UIFit.FitDeltaY;
            // The Y position is 100 plus UIFit.FitDeltaY, so the dialog moves with that fit
            // offset.
            setting.dialogPosition = new Vector2(96, 100 + fixOffset);
            setting.isBottom = false;
            _dialog.Setup(setting);
            _dialog.HidePassRect();
        }
		// Runs on every call, including repeat calls that reuse the dialog built the first time.
		_dialog.Show(() => {
			action();
		});
    }
    
	public void DestroySelf()
	{
		GameObject.Destroy(gameObject);
	}
    
	public static TutriggerReputationView Load()
	{
        var go = new GameObject("TutriggerReputationView");
		return go.AddComponent<TutriggerReputationView>();
	}
}
