/*
 * Shows a message with a title, OK and optional No buttons, and a dimming mask. Its title view is
 * created on first use. Setup fills the title and text, wires both buttons and chooses between
 * one-button and two-button layouts. Each button runs its optional callback and then Hide. OnShow
 * pops the panel in and fades the mask up to 0.7 alpha.
 */
using UnityEngine;

using System;
using System.Linq;
using Lantevan.JallaBex.Protocol.Common;

public class MessageDialog : IDialog
{	
	[SerializeField] CommonButton _ok;
	[SerializeField] CommonButton _no;
	
	[SerializeField] NativeTextSprite _des;
	[SerializeField] RGBARectangle _mask;
	[SerializeField] Sprite _dialog;
	
	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;	
	/// <summary>
	/// The title view is instantiated under the panel only on first access, at y 97, and every
	/// later access reuses that same instance.
	/// </summary>
	DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0,97,-1);
			}
			return _dialogTitle;
		}
	}
	
	void Awake()
	{
		// Registers a down handler on the mask that returns true for every press.
		_mask.touchableObject.SetDownEvent(()=>{return true;});
	}
	
	public void SetOkEvent(Action onOK)
	{
		_ok.touchableObject.SetClickEvent(delegate {
			if(onOK != null)
				onOK();
			Hide();
		});
	}
	
	public void SetNoEvent(Action onNo)
	{
		_no.touchableObject.SetClickEvent(delegate {
			if(onNo != null)
				onNo();
			Hide();
		});
		
	}
	
	public void Setup(MessageDialogSetting setting)
	{
		dialogTitle.SetTitle(setting.title, true);
		// The title is refit to a 400 width limit at scale 1 on every Setup, since the text may
		// have changed.
		dialogTitle.scaleFit.limitWidth = 400;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		
		SetOkEvent(setting.onOK);
		SetNoEvent(setting.onNo);
		
		_des.SetTextWithLimitWidth(setting.message,450);
		
		// In OK-only mode No is hidden and OK is centred at x 0. Otherwise OK sits at x 123 next
		// to No.
		if(setting.isOnlyOk)
		{
			_no.gameObject.SetActive(false);
			_ok.transform.localPosition = new Vector3(0,-82,-1);
		}
		else
		{
			_no.gameObject.SetActive(true);
			_ok.transform.localPosition = new Vector3(123,-82,-1);
		}
	}
	
	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0,0,1);
		_mask.meshWrapper.Color = new Color(0,0,0,0);
		
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0,0,0,alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
	
	public bool isVisible ()
	{
		return gameObject.activeInHierarchy;
	}
}
