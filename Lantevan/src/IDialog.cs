using UnityEngine;
using System;

/// <summary>
/// Base of the game's dialogs. Show and Hide hand over to OnShow/OnHide, which activate and tween
/// the dialog. While the dialog is enabled and isImplementKeyBack is set, the back key runs the
/// key-back handler (Hide unless SetKeyBack gave another). A dialog unloaded while shown is hidden
/// first, so what its OnShow set (the back key's lock, the paused event queue) is undone.
/// </summary>
public abstract class IDialog : BaseMonoBehaviour
{
	private bool _isImplementKeyBack = true;
	private Action _onKeyBack;
	private bool _hasPush;
	private bool _isShown;

	public bool isImplementKeyBack {
		get {
			return _isImplementKeyBack;
		}
		set {
			_isImplementKeyBack = value;
		}
	}

	public bool isHidden {
		get {
			return !gameObject.activeInHierarchy;
		}
	}

	public void SetKeyBack(Action onKeyBack)
	{
		_onKeyBack = onKeyBack;
	}

	public void Show()
	{
		_isShown = true;
		OnShow();
	}

	public void Hide()
	{
		_isShown = false;
		OnHide();
	}

	protected virtual void OnDestroy()
	{
		if (_isShown)
			Hide();
	}

	protected abstract void OnShow();

	protected abstract void OnHide();

	protected virtual void OnEnable()
	{
		if (_isImplementKeyBack && !_hasPush) {
			_hasPush = true;
			BackController.PushBackEvent(OnKeyBack);
		}
	}

	protected virtual void OnDisable()
	{
		// Pops only what this dialog pushed, so each push gets exactly one pop.
		if (_hasPush) {
			_hasPush = false;
			BackController.Pop(OnKeyBack);
		}
	}

	void OnKeyBack()
	{
		if (_onKeyBack != null)
			_onKeyBack();
		else
			Hide();
	}
}
