/*
 * Shows a small popup menu with profile and kick buttons at a position the caller supplies. A
 * press on the panel is answered by a handler that returns true, and a press on the outer mask
 * unloads the menu through DialogManager. Setup wires both buttons, and OnShow scales the menu up
 * from zero over 0.2s.
 */
using UnityEngine;
using System;

public class ClubMenuItem : IDialog {

	[SerializeField]
	private CommonButton _profile;

	[SerializeField]
	private CommonButton _kick;

	[SerializeField]
	private TouchableObject _panel;

	[SerializeField]
	private TouchableObject _outMask;

	
	private void Awake() {

		_panel.SetDownEvent(() => true);
		// Dismissal goes through DialogManager.UnloadDialog, not Hide.
		_outMask.SetDownEvent(() => {
			DialogManager.UnloadDialog<ClubMenuItem>();
		});
	}
	
	/// <summary>
	/// The callbacks are passed straight to SetClickEvent.
	/// </summary>
	public void Setup(ClubMenuItemSetting setting) {
		transform.localPosition = setting.position;
		_profile.touchableObject.SetClickEvent(setting.onProfile);
		_kick.touchableObject.SetClickEvent(setting.onKick);
	}

	protected override void OnShow() {
		
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
	}

	protected override void OnHide() {
		gameObject.SetActive(false);
	}

	public class ClubMenuItemSetting {
		public Vector3 position;
		public Action onProfile;
		public Action onKick;
	}
}
