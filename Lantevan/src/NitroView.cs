/*
 * Nitro button whose fill drains over the use time: StartUse locks touch and tweens the shown
 * width from full to empty. When the tween finishes, the button either hides or refills and
 * unlocks, depending on the remaining count.
 */
using UnityEngine;
using System;

public class NitroView : BaseMonoBehaviour {

	public TextureRegion enableImage;
	
	public event Action onClick;
	
	void Awake(){
		touchableObject.SetDownEvent(()=>{
			transform.localScale = new Vector3(1.2f,1.2f,1);
		});
		
		
		touchableObject.SetUpEvent(()=>{
			transform.localScale = new Vector3(1f,1f,1);
		});
		
		touchableObject.SetClickEvent(DoClick);
	}
	
	private void DoClick(){
		if(onClick != null){
			onClick();
		}
	}
	
	
	
	private int _restNitroCount;
	public void StartUse(float timeLeft,int restNitroCount=1){
        // An inactive button ignores the call, so neither the count nor the touch lock changes.
        if (!gameObject.activeSelf) return;
        _restNitroCount = restNitroCount;
		touchableObject.isTouchAble = false;
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",timeLeft,"onupdate","OnNitroUseUpdate","oncomplete","OnNitroFinished"));
	}
	
	void OnNitroUseUpdate(float t){
		sprite.meshWrapper.Part=new Rect(0,0,t,1);
	}
	
	void OnNitroFinished(){
		if(_restNitroCount==0){
			SetEnable(false);
		}else if(_restNitroCount>0){
			OnNitroUseUpdate(1);
			touchableObject.isTouchAble = true;
		} 
	}
	
	public void SetEnable(bool isEnable){
		gameObject.SetActive(isEnable);
	}
	
	public void SimulateClick(){
		// Raises onClick without the press scaling.
		DoClick();
	}
}
