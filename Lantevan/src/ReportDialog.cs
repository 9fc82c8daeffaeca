/*
 * Presents a fixed list of three report options in a modal panel. Awake builds the title and the
 * three rows from the row prefab, labels each row with a numbered localized string, and keeps the
 * rows in order in _reportDialogItems. Callers fetch a row by index to attach its click action.
 * Showing and hiding run the same scale-up and mask-fade animation used by the redeem dialogs.
 */
using UnityEngine;
using Lantevan;
using System.Collections.Generic;

public class ReportDialog : IDialog {
	#region variable
	#region inspector values
	[SerializeField] RGBARectangle _mask;
	[SerializeField] GameObject _dialog;
	[SerializeField] CommonButton _closeButton;
	[SerializeField] GameObject PrefabReportDialogItem;

	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
	DialogTitleView dialogTitle {
		get {
			if(_dialogTitle == null) {
				_dialogTitle = ((GameObject)Instantiate(PrefabDialogTitle)).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -1f);
			}
			return _dialogTitle;
		}
	}
	#endregion inspector values

	#region normal variable:
	/// <summary>
	/// Rows in creation order; index 0 is the top row.
	/// </summary>
	List<ReportDialogItemView> _reportDialogItems = new List<ReportDialogItemView>();

	/// <summary>
	/// Key prefix for the row text: row i reads the string for this prefix followed by i + 1.
	/// </summary>
	string _reportItemDesPrefix = "ReportSec";
	#endregion normal variable
	#endregion variables

	#region monobehaviour
	void Awake() {
		dialogTitle.SetTitle("DialogTitleReport", true);
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		
		_mask.touchableObject.SetDownEvent(() => {
			return true;
		});
		
		_closeButton.touchableObject.SetClickEvent(() => {
			Hide();
		});

		for(int i = 0; i < 3; i++) {
			AddReportDialogItem(i);
		}
	}
	#endregion monobehaviour

	#region public methods
	/// <summary>
	/// After Awake the valid indexes are 0 to 2. Any other index throws from the list indexer.
	/// </summary>
	public ReportDialogItemView GetReportDialogItemAt(int index) {
		return _reportDialogItems[index];
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		
		iTween.ScaleTo(_dialog, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype",iTween.EaseType.easeOutExpo));

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.7f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog);
		gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
	#endregion public methods

	#region private methods
	private void AddReportDialogItem(int index)
	{
		ReportDialogItemView item = ((GameObject)Instantiate(PrefabReportDialogItem)).GetComponent<ReportDialogItemView>();
		item.transform.parent = _dialog.transform;
		// Rows step down by 45 units: indexes 0, 1 and 2 sit at y 45, 0 and -45.
		item.transform.localPosition = new Vector3(0f, 45 - 45 * index, -1f);
		// For index 0 this shows "1. " followed by the string for key ReportSec1.
		item.description = (index + 1) + ". " + StringConfig.GetString(_reportItemDesPrefix + (index + 1));
		_reportDialogItems.Add(item);
	}
	#endregion private methods
}
