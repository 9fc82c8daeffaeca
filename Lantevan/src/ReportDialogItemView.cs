/*
 * One report row: a button that shrinks while pressed, plus a clipped description line. The owner
 * supplies the click action through SetReportEvent.
 */
using UnityEngine;
using System;
public class ReportDialogItemView : MonoBehaviour {
	#region variable
	#region inspector values
	[SerializeField] CommonButton _reportBtn;
	[SerializeField] NativeTextSprite _description;
	#endregion inspector values
	#endregion variables

	#region monobehaviour
	void Awake() {
		_reportBtn.delegateOnUp += () => {
			_reportBtn.transform.localScale = new Vector3(325f, 1f, 1f);
		};
		_reportBtn.delegateOnDown += () => {
			// On press the button drops to 98% of its resting size (325 × 0.98 = 318.5, 1 × 0.98 =
			// 0.98). Releasing restores 325 by 1.
			_reportBtn.transform.localScale = new Vector3(318.5f, 0.98f, 1f);
		};
	}
	#endregion monobehaviour

	#region public methods
	public void SetReportEvent(Action action) {
		_reportBtn.touchableObject.SetClickEvent(action);
	}

	public string description {
		set {
			// The description is clipped to 450 units wide.
			_description.SetClipTextWithLimitWidth(value, 450f);
		}
	}
	#endregion public methods
}
