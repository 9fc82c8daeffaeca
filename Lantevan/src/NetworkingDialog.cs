/*
 * Shows a blocking busy indicator. On show the mask starts transparent and the spinner hidden.
 * After 0.5 seconds the spinner appears and starts rotating, and the mask fades toward 0.7 alpha.
 */
using UnityEngine;
using System.Collections;

public class NetworkingDialog : IDialog {
	[SerializeField]
	private Sprite _circle;
	[SerializeField]
	private RGBARectangle _mask;

	private void Awake () {
		_mask.touchableObject.SetDownEvent (() => true);
		_mask.meshWrapper.alpha = 0.0f;
        isImplementKeyBack = false;
    }

    protected override void OnShow ()
    {
        gameObject.SetActive (true);

		_mask.meshWrapper.alpha = 0;
		_circle.gameObject.SetActive (false);
		StartCoroutine (FadeTo ());
        StartCoroutine(RoutineLoopRotate(0.5f));
        // Back handling is switched off while this dialog is up; OnHide turns it back on only when
        // the tutorial step is End.
        BackController.isEnable = false;
    }
	
	private IEnumerator FadeTo()
	{
		yield return new WaitForSeconds (0.5f);
		float alpha = 0;
		while(alpha < 0.7f) {
			// Alpha climbs by 0.7 per 0.5 seconds, so the fade takes about half a second after the
			// delay; the last step can land slightly above 0.7.
			alpha += 0.7f * Time.deltaTime / 0.5f;
			_mask.meshWrapper.alpha = alpha;
			yield return 0;
		}
	}

    private IEnumerator RoutineLoopRotate(float delay) {
        yield return new WaitForSeconds(delay);
        _circle.gameObject.SetActive(true);
        while (true)
        {
            // The spinner turns 180 degrees per second, one full turn every two seconds at any
            // frame rate.
            _circle.transform.Rotate(new Vector3(0, 0, 180 * Time.deltaTime));
            yield return 0;
        }
    }

    protected override void OnHide ()
    {
		iTween.Stop (_circle.gameObject);

		if (TutorialController.step == TutorialController.TutorialStep.End)
		{
        	BackController.isEnable = true;
		}
    }
	
}
