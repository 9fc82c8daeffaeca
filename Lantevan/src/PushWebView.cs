/*
 * A web page shown inside the push dialog. Awake builds the clipped title, wires the close button
 * to unload PushDialog, and adds a WebViewWraper with fixed margins. LoadURL passes a URL to it,
 * and the web view is shown and hidden as this object is enabled and disabled.
 */
using UnityEngine;

public class PushWebView : UIContainerItem {
	public CommonButton closeButton;
	private WebViewWraper _webView;
	private bool _isDown = false;
	[SerializeField]private GameObject PrefabDialogTitle;	 
 	private DialogTitleView _dialogTitle;
 	/// <summary>
 	/// Created on first access: the title is instantiated under this object, placed near the top
 	/// and clipped.
 	/// </summary>
 	private DialogTitleView dialogTitle{get{
 		if(_dialogTitle == null){
 			_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
 			_dialogTitle.transform.parent = transform;
			_dialogTitle.transform.localPosition = new Vector3(0, 148.9f, -2f);
			_dialogTitle.isClip = true;
 		}
 		return _dialogTitle;
 	}}
		
	void Awake(){
		dialogTitle.SetTitle("DialogTitleInfo", true);
		dialogTitle.scaleFit.limitWidth = 350f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		closeButton.touchableObject.SetClickEvent(delegate() {
			DialogManager.UnloadDialog<PushDialog>();
		});
		closeButton.delegateOnDown += delegate() {
			_isDown = true;
		};
		closeButton.delegateOnUp += delegate() {
			_isDown = false;
		};
		_webView = gameObject.AddComponent<WebViewWraper>();
		_webView.SetMargin(95f, 95f, 130f, 170f);
	}
	
	public void NotifyTouchUp(TouchWrapper w){
		if(_isDown){
			closeButton.touchableObject.NotifyUp(w);
		}
	}
	
	public void LoadURL (string url)
	{
		_webView.SetURL (url);
	}
	
	/// <summary>
	/// Awake runs before the first OnEnable, so _webView already exists here.
	/// </summary>
	private void OnEnable(){
		_webView.Show();
	}
	
	private void OnDisable(){
		_webView.Hide();
	}
	
	public override Vector2 size{
		 get{ return new Vector2(854, 480);}
	}
}
