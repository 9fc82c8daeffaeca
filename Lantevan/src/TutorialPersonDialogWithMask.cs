/*
 * Shows a tutorial dialog over a touch-blocking mask with an optional pass rectangle and
 * highlight. The dialog is created lazily on first use, clicks on the mask either interrupt typing
 * or run the caller's action, and enabling or disabling the object pushes or pops a back handler
 * while the mask is shown.
 */
using UnityEngine;
using System;

public class TutorialPersonDialogWithMask:MonoBehaviour {
	
	TutorialPersonDialog _dialog;
	[SerializeField]TouchableObject	_mask;
	[SerializeField]Transform		_passRect;
	[SerializeField]Sprite9    _highLight;
	bool         _hasPush = false;
	
	void Awake(){
		_mask.SetDownEvent(w=>{
			Vector3 position = w.position;
			// Matching z to the pass rect makes the bounds test depend only on x and y.
			position.z = _passRect.transform.position.z;
			if(_passRect.renderer.bounds.Contains(position))
				return false;
			return true;
		});
		
	}
	
	TutorialPersonDialog dialog{
		get{
			if(_dialog == null){
				_dialog = TutorialPersonDialog.Load();
				_dialog.transform.parent = transform;
				_dialog.transform.localPosition = new Vector3(0,0,-1);
			}
			return _dialog;
		}
	}
	
	public void Setup(TutorialPersonDialogSetting setting){
		dialog.Setup(setting);

	}

	public void SetMaskAlpha(float alpha){
		_mask.GetComponent<RectMesh>().Color = new Color(0,0,0,alpha);
	}
	
	public void HideMask(){
		// Clearing this before deactivating stops OnDisable from popping a second time, since the
		// pop here covers the earlier push.
		_isMaskShow = false;
		_mask.gameObject.SetActive(false);
		if(_hasPush){
			_hasPush = false;
			BackController.Pop();
		}
	}

	bool _isMaskShow = true;

	public void Show(Action maskClickEvent = null){
		gameObject.SetActive(true);
		dialog.Show();
		SetMaskClick(maskClickEvent);
		
	}
	
	public void HideDialog(){
		dialog.gameObject.SetActive(false);
	}
	
	public void Hide(){
		gameObject.SetActive(false);
	}
	

	public void ShowPassRec(Vector2 pos,Vector2 size,bool needLight = false,bool needPass = true){

		// The rect is still moved even when hidden.
		_passRect.gameObject.SetActive(needPass);

		_passRect.localPosition = new Vector3(pos.x,pos.y,-1);
		_passRect.localScale	= new Vector3(size.x/10,size.y/10);
		
		if(needLight){
			_highLight.gameObject.SetActive(true);
			_highLight.transform.localPosition = new Vector3(pos.x,pos.y,-2);
			// Highlight scale grows with size, e.g. size 200 by 80 gives 5.5 by 2.5.
			_highLight.meshWrapper.ScaleFactor = new Vector2(size.x/40+0.5f,size.y/40+0.5f);
		}else{
			_highLight.gameObject.SetActive(false);
		}
	}


	
	void SetMaskClick(Action action){
		_mask.SetClickEvent(()=>{
			// While the dialog is typing, a click only clears isTyping; the action runs only on
			// later clicks.
			if(dialog.isTyping){
				dialog.isTyping = false;
			}else{
				if(action != null)
					action();			
			}
		});
	}


	void OnEnable(){
		if(_isMaskShow){
			_hasPush = true;
			BackController.PushBackEvent(()=>{});
		}
	}

	void OnDisable(){
		if(_isMaskShow){
			BackController.Pop();
			_hasPush = false;
		}
	}
	
	public void HidePassRect(){
		_passRect.gameObject.SetActive(false);
		_passRect.localScale	= new Vector3(0,0,1);
		_highLight.gameObject.SetActive(false);
	}

	
	public static TutorialPersonDialogWithMask Load(){
		return (Instantiate(UIPrefabManager.Load("Tutorial/TutorialPersonWithMask" )) as GameObject).GetComponent<TutorialPersonDialogWithMask>();
	}
}
