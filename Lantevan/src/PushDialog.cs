/*
 * Pages a set of UIContainerItem views through a horizontal paging list inside a modal dialog,
 * with a row of page points and left and right arrows. AddItem parents each item into the list and
 * adds one point for it, while RemoveItem and RemoveAll take items and points away again. The
 * list's focus callback runs FocusPoint, which selects the matching point and shows or hides each
 * arrow. Arrow clicks page the list and stay disabled until the list reports focus again. OnShow
 * scales the dialog in, fades the mask and broadcasts ReStartTimeCount to every item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class PushDialog : IDialog
{
	[SerializeField]
	private GameObject			_dialog;
	[SerializeField]
	private RGBARectangle		_mask;
	[SerializeField]
	private UILandscapeListPagingController	_pushList;
	
	[SerializeField]
	private CommonButton		_closeBtn;
	public Action				onHide;
	[SerializeField]
	private Sprite				_arrowL;
	[SerializeField]
	private Sprite				_arrowR;
	[SerializeField]
	private TouchableObject		_arrowLTouch;
	[SerializeField]
	private TouchableObject		_arrowRTouch;
	public bool					enableListTouch;
	public GameObject			PrefabPagePoint;
	
	public float pointsY = -200f;
	public float pointOffset = 50f;
	
	private List<UIContainerItem> _items = new List<UIContainerItem>();
	private List<PagePoint>	_points = new List<PagePoint>();
	
	private void	Awake()
	{
		_mask.touchableObject.SetDownEvent(()=>{
			return true;
		});
		_closeBtn.touchableObject.SetClickEvent(()=>{
			Hide();
		});
		
		// When the container reports a removed child, its GameObject is destroyed here; RemoveItem
		// and RemoveAll never call Destroy on items themselves.
		_pushList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		
		// As soon as the list starts moving, every item gets NotifyTouchUp with the touch. The
		// item views in this document use it to pass the release on to their buttons while one is
		// held.
		_pushList.delegateOnMoveStart += (w)=>{
			for(int i=0; i<_pushList.container.Count; ++i)
				_pushList.container[i].BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
		};
		// Each arrow's click handler switches its own touch off, and only a reported focus
		// switches it back on, so one click pages at most once.
		_pushList.delegateOnFocused += (index)=>{
			FocusPoint();
			
			_arrowLTouch.isTouchAble = true;
			_arrowRTouch.isTouchAble = true;
		};
		
		HideArrow(_arrowL);
		HideArrow(_arrowR);
		
		// The rebound handler below applies this same disabled state again on every rebound
		// update.
		if(!enableListTouch)
			_pushList.touchableObject.isTouchAble = false;
		
		// The left arrow passes true to SetClickPaging and the right arrow passes false.
		_arrowLTouch.SetClickEvent(()=>{
			_pushList.SetClickPaging(true);
			_arrowLTouch.isTouchAble = false;
		});
		_arrowRTouch.SetClickEvent(()=> {
			_pushList.SetClickPaging(false);
			_arrowRTouch.isTouchAble = false;
		});
		
		_pushList.delegateOnReboundUpdate += ()=> {
			if(!enableListTouch)
				_pushList.touchableObject.isTouchAble = false;
		};
		
		SetNeedFitForTextScaleFit(gameObject);
	}
	
	public int focusedIndex
	{
		get	{return _pushList.focusIndex;}
	}
	
	/// <summary>
	/// Out-of-range indexes are clamped, not rejected: with 3 items, -1 gives item 0 and 5 gives
	/// item 2. Returns null when the list is missing or empty.
	/// </summary>
	public UIContainerItem GetItem(int index)
	{
		if(_pushList == null || count <= 0)
			return null;
		if(index < 0)
			index = 0;
		else if(index > count - 1)
			index = count - 1;
		return _pushList.container[index];
	}
	
	public int count
	{
		get {return _pushList.container.Count;}
	}
	
	void OnContainerItemRemoved(UIContainerItem item)
	{
		GameObject.Destroy(item.gameObject);
	}
	
	/// <summary>
	/// Null is ignored. Each accepted item adds exactly one page point.
	/// </summary>
	public void	AddItem(UIContainerItem item)
	{
		if(item == null)
			return;
		
		SetNeedFitForTextScaleFit(item.gameObject);
		
		_items.Add(item);
		LayoutItemForAdd(item);
		
		CreatePagePoint();
	}
	
	void	CreatePagePoint()
	{
		var point = (Instantiate(PrefabPagePoint) as GameObject).GetComponent<PagePoint>();
		point.transform.parent = _dialog.transform;
		
		_points.Add(point);
		
		LayoutPoints();
	}
	
	void	LayoutPoints()
	{
		// Point scale is (1/n)^0.2, floored at 0.5 (reached at 32 points), and spacing is
		// pointOffset times that scale. For n = 4 the scale is about 0.758 and the spacing about
		// 37.9, so start = -75.8 + 18.95 and the x values are about -56.85, -18.95, 18.95 and
		// 56.85, centred on 0.
		float scaleF = 1f / _points.Count;
		scaleF = Mathf.Pow(scaleF, 0.2f);
		if(scaleF < 0.5f)
			scaleF = 0.5f;
		
		float sf = pointOffset * scaleF;
		
		float startPos = -sf * _points.Count / 2f + sf / 2f;
		for(int i=0; i<_points.Count; ++i)
		{
			_points[i].transform.localScale = new Vector3(scaleF, scaleF, 1f);
			_points[i].transform.localPosition = new Vector3(startPos + sf * (i), pointsY, -1f);
		}
		
		HideTheFirstPoint();
	}
	
	/// <summary>
	/// A lone point is hidden, so a single page shows no indicator. With more points it is shown
	/// again, and with none nothing changes.
	/// </summary>
	void	HideTheFirstPoint()
	{
		if(_points.Count == 1)
			_points[0].gameObject.SetActive(false);
		else if(_points.Count > 1)
			_points[0].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Selects the point whose index equals the list's focus index. The left arrow is shown unless
	/// the first page has focus, and the right arrow unless the last has: with 3 items, focus 0
	/// shows only the right arrow and focus 2 only the left. With no items both are hidden.
	/// </summary>
	public void	FocusPoint()
	{
		int focusIndex = _pushList.focusIndex;
		
		for(int i=0; i<_points.Count; ++i)
		{
			_points[i].isSelected = focusIndex == i;
		}
		
		if(_pushList.container.Count > 0)
		{
			if(focusIndex != 0)
				ShowArrow(_arrowL, true);
			else
				HideArrow(_arrowL);
			if(focusIndex != _pushList.container.Count - 1)
				ShowArrow(_arrowR, false);
			else
				HideArrow(_arrowR);
		}
		else
		{
			HideArrow(_arrowL);
			HideArrow(_arrowR);
		}
		
		HideTheFirstPoint();
	}
	
	public void RemoveAll()
	{
		_items.Clear();
		_pushList.container.RemoveAll();
		while(_points.Count > 0)
		{
			var point = _points[0];
			_points.RemoveAt(0);
			GameObject.Destroy(point.gameObject);
		}
		
		HideArrow(_arrowL);
		HideArrow(_arrowR);
	}
	
	/// <summary>
	/// Points are not tied to particular items, so the first point is taken out of the list, the
	/// rest are laid out again, and then it is destroyed. After that, UpdatePointsAndArrows resets
	/// the selection and the arrows.
	/// </summary>
	public void RemoveItem(UIContainerItem item)
	{
		_items.Remove(item);
		_pushList.container.RemoveItem(item);
		if(_points.Count > 0)
		{
			var point = _points[0];
			_points.RemoveAt(0);
			LayoutPoints();
			
			GameObject.Destroy(point.gameObject);
		}
		
		UpdatePointsAndArrows();
	}
	
	/// <summary>
	/// Selects point 0, hides the left arrow and shows the right one while any point remains,
	/// without reading the list's focus index.
	/// </summary>
	private void UpdatePointsAndArrows()
	{
		for(int i=0; i<_points.Count; ++i)
		{
			_points[i].isSelected = 0 == i;
		}
		
		HideArrow(_arrowL);
		if(_points.Count > 0)
			ShowArrow(_arrowR, false);
		else
			HideArrow(_arrowR);
	}
	
	void	LayoutItemForAdd(UIContainerItem item)
	{
		item.transform.parent = _pushList.transform;
		item.transform.localPosition  = new Vector3(0, 0, 9f);
		
		_pushList.container.AddItem(item);
	}
	
	/// <summary>
	/// Any tween still running on the dialog is stopped first, so a repeated show starts again from
	/// scale 0. The dialog scales to 1 and the mask alpha goes from 0 to 0.9, both over 0.2 s.
	/// </summary>
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog);
		
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
			));
		
		iTween.ValueTo(gameObject, iTween.Hash (
			"from", 0,
			"to", 0.9f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate",
			"oncomplete", "OnShowComplete"
			));
		
		// Runs right after the tweens are started, before they finish.
		for(int i=0; i<_pushList.container.Count; ++i)
		{
			_pushList.container[i].BroadcastMessage("ReStartTimeCount", SendMessageOptions.DontRequireReceiver);
		}
		
		FocusPoint();
	}
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	/// <summary>
	/// Both tweens last 0.2 s, so the items' touch clip bounds are refreshed once the dialog has
	/// reached full size.
	/// </summary>
	void OnShowComplete()
	{
		_pushList.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// Sets needFitOnStart to false on every TextScaleFit under parent; Awake passes the dialog and
	/// AddItem passes each new item.
	/// </summary>
	void SetNeedFitForTextScaleFit(GameObject parent)
	{
		var textScaleFit = parent.GetComponentsInChildren<TextScaleFit>();
		if(textScaleFit == null)
			return;
		foreach(var tf in textScaleFit)
		{
			tf.needFitOnStart = false;
		}
	}
	
	void FitAllText()
	{
		TextScaleFit[] fits = GetComponentsInChildren<TextScaleFit>();
		if(fits == null)
			return;
		
		foreach(TextScaleFit tsf in fits)
		{
			tsf.Fit();
		}
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog);
		gameObject.SetActive(false);
		
		if(onHide != null)
			onHide();
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
	
	/// <summary>
	/// The touch target is chosen by comparing the sprite with _arrowL, and any other sprite
	/// enables the right target.
	/// </summary>
	void ShowArrow(Sprite arrow, bool isLeft)
	{
		arrow.gameObject.SetActive(true);
		if(arrow == _arrowL) // left
			_arrowLTouch.gameObject.SetActive(true);
		else
			_arrowRTouch.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The left arrow moves from x -365 at t = 0 to x -400 at t = 1 with alpha t, so t = 0.5 gives
	/// x -382.5 at half opacity; the right arrow mirrors this from 365 to 400.
	/// </summary>
	void OnArrowLeftUpdate(float t)
	{
		Vector3 v = Vector3.Lerp(new Vector3(-365f, 0, -11f), new Vector3(-400f, 0f, -11f), t);
		_arrowL.transform.localPosition = v;
		_arrowL.meshWrapper.alpha = t;
	}
	
	void OnArrowRightUpdate(float t)
	{
		Vector3 v = Vector3.Lerp(new Vector3(365f, 0f, -11f), new Vector3(400f, 0f, -11f), t);
		_arrowR.transform.localPosition = v;
		_arrowR.meshWrapper.alpha = t;
	}
	
	void HideArrow(Sprite arrow)
	{
		arrow.gameObject.SetActive(false);
		if(arrow == _arrowL) // left
			_arrowLTouch.gameObject.SetActive(false);
		else
			_arrowRTouch.gameObject.SetActive(false);
	}
}
