/*
 * Top-bar slot that shows either a settings button or a back button, chosen by isSettingOn. Each
 * button runs its own registered action when clicked, and each can be enabled on its own.
 */
using System;
using UnityEngine;

public class TopBarSettingBackItemView : MonoBehaviour
{
	[SerializeField]
	CommonButtonWithMask _settingBtn;
	[SerializeField]	
	CommonButtonWithMask _backBtn;
	
	public bool isSettingOn
	{
		set
		{
			// Setting this one flag flips both buttons, so exactly one of them stays visible.
			_settingBtn.gameObject.SetActive(value);
			_backBtn.gameObject.SetActive(!value);
		}
	}
	
	public void SetSettingEvent(Action action)
	{
		_settingBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
			{
				action();
			}
		});
	}
	
	public void SetBackEvent(Action action)
	{
		_backBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
			{
				action();
			}
		});
	}
	
	public bool isSettingBtnEnabled
	{
		set
		{
			_settingBtn.buttonEnabled = value;
		}
	}
	
	public bool isBackBtnEnabled
	{
		set
		{
			_backBtn.buttonEnabled = value;
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
