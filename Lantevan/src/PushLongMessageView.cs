/*
 * A scrolling text page for the push dialog. Awake builds a clipped title and wires the close
 * button to unload PushDialog. Setting description lays out the rich text and relays the list.
 * NotifyTouchUp releases the close button only while it is held.
 */
using UnityEngine;

public class PushLongMessageView : UIContainerItem {
	[SerializeField]private CommonButton _closeButton;
	[SerializeField]private NativeRichText _description;
	public UIPortraitListDefaultController list;
	private bool _isDown = false;
	[SerializeField]private GameObject _background;
	[SerializeField]private GameObject PrefabDialogTitle;	 
 	private DialogTitleView _dialogTitle;
 	/// <summary>
 	/// Created on first access: the title is instantiated under _background, placed near the top
 	/// and clipped.
 	/// </summary>
 	private DialogTitleView dialogTitle{get{
 		if(_dialogTitle == null){
 			_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
 			_dialogTitle.transform.parent = _background.transform;
			_dialogTitle.transform.localPosition = new Vector3(0, 147.6f, -1f);
			_dialogTitle.isClip = true;
 		}
 		return _dialogTitle;
 	}}
	
	private void Awake(){
		dialogTitle.SetTitle("DialogTitleInfo", true);
		dialogTitle.scaleFit.limitWidth = 350f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		_closeButton.touchableObject.SetClickEvent(delegate(){
			DialogManager.UnloadDialog<PushDialog>();
		});
		_closeButton.delegateOnDown += delegate() {
			_isDown = true;
		};
		_closeButton.delegateOnUp += delegate() {
			_isDown = false;
		};
	}
	
	public void NotifyTouchUp(TouchWrapper w){
		if(_isDown){
			_closeButton.touchableObject.NotifyUp(w);
		}
	}
	
	/// <summary>
	/// The list is laid out again after the text changes, so its scroll range follows the new text
	/// height.
	/// </summary>
	public string description{set{
		_description.SetRichTextWidthLimitWidth(value, 480f);
		list.list.Layout();
	}}
	
	public override Vector2 size{
		 get{ return new Vector2(854, 480);}
	}
}
