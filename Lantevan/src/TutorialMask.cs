/*
 * Blocks touches outside a pass rectangle: a touch inside passRect is let through and its click
 * fires onPassRectActive, while elsewhere the down handler returns isMaskOn.
 */
using UnityEngine;
using System;

public class TutorialMask : BaseMonoBehaviour {

	/// <summary>
	/// A zero-size rect contains no point, so by default nothing passes.
	/// </summary>
	Rect _passRect = new Rect(0,0,0,0);
	RGBARectangle _rect;
	bool _isMaskOn = true;

	public   Action onPassRectActive;


	void Awake(){
		touchableObject.SetDownEvent(w=>_passRect.Contains(w.position)?false:isMaskOn);
		touchableObject.SetClickEvent(w=>{
			if(_passRect.Contains(w.position))
				if(onPassRectActive != null)
					onPassRectActive();
		});	

		_rect = GetComponent<RGBARectangle>();

		transform.localPosition = new Vector3(0,0,-150);
	}

	public bool isMaskOn{
		get{return _isMaskOn;}
		set{_isMaskOn = value;}
	}


	public Rect passRect{
		get{return _passRect;}
		set{_passRect = value;}
	}

	public RGBARectangle rect{
		get{return _rect;}
	}


	public void Show(){
		gameObject.SetActive(true);
	}

	public void Hide(){
		gameObject.SetActive(false);
	}
}
