/*
 * Drives the TV's sale display, which is a Spine animation, a percentage label and a countdown
 * view. Setting hasSalePercent to true shows the sale bar and plays "For sale 2" once on track 1.
 * Setting it to false hides the bar and replays "For sale 1" every 2.5 seconds from a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GarageTVRendererView : MonoBehaviour {

	[SerializeField]
	SkeletonAnimation 	_spineSale;


	[SerializeField]
	NativeTextSprite	_salePercent;

	[SerializeField]
	CommonTimeView		_commonTimeView;

	[SerializeField]
	GameObject			_salePercentBar;

	void Awake() {
		commonTime.SetTimeFormat(commonTime.TimeFormatFunction1);
    }
	
	public bool hasSalePercent {
		set {
			_salePercentBar.gameObject.SetActive(value);
			// Clearing the current animation lets either mode start from a clean state.
			_spineSale.Reset();
			_spineSale.AnimationName = null;
			if (value) {
				// Stops the idle loop so it cannot replace "For sale 2" on the next cycle.
				StopAllCoroutines();
				_spineSale.state.SetAnimation(1, "For sale 2",false);
			} else {
				AniForSale1();
			}
        }
    }
	
	void AniForSale1() {
		StopAllCoroutines();
		StartCoroutine(RoutineAniForSale1());
	}
	IEnumerator RoutineAniForSale1() {
		while (true) {
			_spineSale.state.SetAnimation(0, "For sale 1", false);
            yield return new WaitForSeconds(2.5f);
		}
	}

	public double salePercent {
		set {
            // Converting to decimal first keeps values such as 0.29 from becoming 28.999... in
            // double; the int cast then truncates, so 0.755 shows "75%".
            _salePercent.text = ((int)((decimal)value * 100)) + "%";
            _salePercent.GetComponent<TextScaleFit>().Fit();
		}
    }

	public CommonTimeView commonTime {
		get {
			return _commonTimeView;
		}
    }	
}
