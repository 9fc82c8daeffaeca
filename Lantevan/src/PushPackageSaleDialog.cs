/*
 * A paged popup that holds push views in a horizontal paging list, with one page point per item.
 * AddItem parents an item under the list, adds it to the container and adds a point. LayoutPoints
 * shrinks and centres the points by their count, and the focused index picks which point is
 * selected. When a drag starts, NotifyTouchUp is broadcast to every item so held buttons let go.
 * OnShow scales the panel in, fades the mask, restarts item countdowns and refreshes the
 * selection.
 */
using System.Collections.Generic;
using UnityEngine;

public class PushPackageSaleDialog : IDialog {	
	[SerializeField]private GameObject PrefabPagePoint;
	[SerializeField]private GameObject _dialog;
	[SerializeField]private RGBARectangle _mask;
	[SerializeField]private UILandscapeListPagingController _pushList;
	[SerializeField]private GameObject _pagePointBar;
	private List<UIContainerItem> _items = new List<UIContainerItem>();
	private List<PagePoint> _points = new List<PagePoint>();
	
	private void Awake(){
		
		// Items removed from the container are destroyed here, so RemoveItem and RemoveAll only
		// detach them.
		_pushList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		
		_pushList.delegateOnMoveStart += delegate(TouchWrapper w) {
			for(int i = 0; i < _pushList.container.Count; i++){
				_pushList.container[i].BroadcastMessage("NotifyTouchUp", w);
			}
		};
		
		_pushList.delegateOnFocused += delegate(int index) {			
			FocusPoint();
		};
		_pushList.delegateOnReboundUpdate += delegate(){
		};
		_pushList.canMoveOutWhenToTheEdge = false;
		// Turns off start-time fitting for every TextScaleFit under the dialog; each added item
		// gets the same at AddItem.
		SetNeedFitForTextScaleFit(this.gameObject);
	}
	
	public int focusedIndex{get{return _pushList.focusIndex;}}
	public int count{get{return _pushList.container.Count;}}
	private void OnContainerItemRemoved(UIContainerItem item){	
		Destroy(item.gameObject);
	}
	
	public void AddItem (UIContainerItem item){
		if(item == null)
			return;
		
		SetNeedFitForTextScaleFit(item.gameObject);
		_items.Add (item);	
		LayoutItemForAdd(item);
		CreatePagePoint();
	}
	
	private void CreatePagePoint(){
		PagePoint point = (Instantiate(PrefabPagePoint) as GameObject).GetComponent<PagePoint>();
		point.transform.parent = _pagePointBar.transform;
		_points.Add(point);
		LayoutPoints();
	}
	
	private void LayoutPoints(){		
		// scale = (1/n)^0.2, floored at 0.5 (reached at 32 points). Four points give 0.758 and a
		// width of 37.9, and the offset centres the row so the first point sits at -56.85.
		float scale = 1f / _points.Count;
		scale = Mathf.Pow(scale, 0.2f);
		if(scale < 0.5f) scale = 0.5f;
		float width = 50 * scale;
		float offset = -width * _points.Count / 2f + width / 2;
		for(int i = 0; i < _points.Count; i++){
			_points[i].transform.localScale = new Vector3(scale, scale, 1f);
			_points[i].transform.localPosition = new Vector3(offset + width * i, 0, -1);
		}
		HideTheFirstPoint();
	}
	
	/// <summary>
	/// Exactly one point is hidden and more than one shows the first again; with zero points
	/// nothing changes.
	/// </summary>
	private void HideTheFirstPoint(){
		if(_points.Count == 1){
			_points[0].gameObject.SetActive(false);
		}
		else if(_points.Count > 1){
			_points[0].gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Marks only the point at the list's focus index; an index beyond the points leaves none
	/// selected.
	/// </summary>
	public void FocusPoint(){
		int index = _pushList.focusIndex;
			
		for(int i = 0; i < _points.Count; i++){			
			if(index == i) _points[i].isSelected = true;
			else _points[i].isSelected = false;
		}	
		HideTheFirstPoint();
	}
	
	public void RemoveAll(){
		_items.Clear();
		_pushList.container.RemoveAll();
		while(_points.Count > 0){
			PagePoint point = _points[0];
			_points.RemoveAt(0);
			Destroy(point.gameObject);
		}
	}
	
	/// <summary>
	/// Removes the first point whatever item was removed, relays the rest, then selects the first
	/// point, not the focused one.
	/// </summary>
	public void RemoveItem(UIContainerItem item){
		_items.Remove(item);
		_pushList.container.RemoveItem(item);
		if(_points.Count > 0){
			PagePoint point = _points[0]; 		
			_points.RemoveAt(0);
			LayoutPoints();
			Destroy(point.gameObject);
		}
		UpdatePointsAndArrows();
	}
	
	private void UpdatePointsAndArrows(){
		for(int i = 0; i < _points.Count; i++){			
			if(i == 0) _points[i].isSelected = true;
			else _points[i].isSelected = false;
		}	
	}
	
	private void LayoutItemForAdd(UIContainerItem item){
		item.transform.parent = _pushList.transform;
		// The item sits at local z 9 under the list before the container takes it.
		item.transform.localPosition = new Vector3(0f, 0, 9f);
		_pushList.container.AddItem(item);
	}
	
	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// The mask alpha runs from 0 to 0.9 over 0.2 s through OnMaskUpdate; OnShowComplete then
		// refreshes the children's touch clip bounds.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 0.9f, "time", 0.2f, "onupdate", "OnMaskUpdate", "oncomplete", "OnShowComplete"));
		for(int i = 0; i < _pushList.container.Count; i++){			
			// Every item gets ReStartTimeCount, so countdowns stopped while hidden resume from
			// their stored target times.
			_pushList.container[i].BroadcastMessage("ReStartTimeCount");
		}
		FocusPoint();
	}
	
	private void OnMaskUpdate(float alpha){
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	private void OnShowComplete(){		
		_pushList.container.UpdateChildrensTouchClipBounds();
	}

	private void SetNeedFitForTextScaleFit(GameObject parent){
		TextScaleFit[] textScaleFits = parent.GetComponentsInChildren<TextScaleFit>();
		if(textScaleFits == null) return;
		foreach(var item in textScaleFits){
			item.needFitOnStart = false;
		}
	}

	private void FitAllText(){
		TextScaleFit[] textScaleFits = this.GetComponentsInChildren<TextScaleFit>();
		if(textScaleFits == null) return;
		foreach(var item in textScaleFits){
			item.Fit();
		}
	}

	/// <summary>
	/// Stops the scale tween before deactivating, so a hide during the show animation leaves no
	/// tween on _dialog.
	/// </summary>
	protected override void OnHide ()
	{		
		iTween.Stop(_dialog);
		this.gameObject.SetActive(false);
	}
	
	public bool isVisible(){
		return gameObject.activeInHierarchy;
	}
}
