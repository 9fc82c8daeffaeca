/*
 * Builds two bottom-placed tutorial dialogs under a new "Tutorial" GameObject, with a circle
 * animation beside the first. Show creates them, and DestroySelf hides both and destroys the
 * object. DestroySelf needs Show to have run first, since the dialog fields are set only there.
 */
using UnityEngine;

public class TutorialRacingBootView : MonoBehaviour
{
	#region properties

	private TutorialCommonDialog _tutorialDialog1;
	private TutorialCommonDialog _tutorialDialog2;

	#endregion

	#region instance methods

	void Awake ()
	{
		
	}

	public void Show ()
	{
		LoadBootTipAll ();
	}

	private void LoadBootTipAll ()
	{
		_tutorialDialog1 = LoadBootTip1 ();
		_tutorialDialog2 = LoadBootTip2 ();
	}

	private TutorialCommonDialog LoadBootTip1 ()
	{
		var dialog = TutorialCommonDialog.Load ();
		var setting = new TutorialCommonDialogSetting ();
		setting.dialogPosition = new Vector2 (334, 0);
		setting.direction = TutorialArrowDirection.Down;
		setting.isBottom = true;
		setting.limitedMessageWidth = 150f;
		setting.arrowPositionPercent = 0.7f;
		setting.message = "NewTutorial1";
		dialog.Setup (setting);
		dialog.Show ();
		dialog.transform.parent = transform;

		var animation = TutorialCircleAnimationView.Load ();
		animation.transform.parent = transform;
		// The y position subtracts UIFit.FitDeltaY so the circle follows the fitted screen layout,
		// and z is pulled forward to −180.
		animation.Show (new Vector3 (354f, -67f-UIFit.FitDeltaY, -180f));
		return dialog;
	}

	private TutorialCommonDialog LoadBootTip2 ()
	{
		var dialog = TutorialCommonDialog.Load ();
		var setting = new TutorialCommonDialogSetting ();
		setting.dialogPosition = new Vector2 (44f, -111f);
		setting.isBottom = true;
		setting.direction = TutorialArrowDirection.Down;
		setting.limitedMessageWidth = 150f;
		setting.arrowPositionPercent = 0.7f;
		setting.message = "Xxxx xxx xxxx";
		dialog.Setup (setting);
		dialog.Show ();
		dialog.transform.parent = transform;
		return dialog;
	}

	public static TutorialRacingBootView Load ()
	{
		return new GameObject ("Tutorial").AddComponent<TutorialRacingBootView> ();
	}
	
	public void DestroySelf ()
	{
		_tutorialDialog1.Hide ();
		_tutorialDialog2.Hide ();
		// The destroy is delayed by 1 second after both dialogs are hidden.
		GameObject.Destroy (gameObject, 1);
	}

	#endregion
}
