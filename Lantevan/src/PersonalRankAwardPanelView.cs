/*
 * Shows a panel of rank reward items in a scrolling grid, with a get or OK button and a bottom bar
 * that switches between normal and settlement modes. AddItem creates each item from the prefab and
 * keeps its view in _awardItems, so GetAwardItem can find it by add order. The item is also placed
 * in the layout, clipped to the scroll rect. The layout's child-removed event destroys removed
 * item objects. When a scroll drag starts, every item is sent NotifyTouchUp.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersonalRankAwardPanelView : MonoBehaviour {
	
	[SerializeField]
	private CommonButtonWithMask _getBtn;
	[SerializeField]
	private GameObject _awardBar;
	[SerializeField]
	private GameObject PrefabAwardItem;
	
	[SerializeField]
	private XLayouts.XGridLayout _layout;
	[SerializeField]
	private XLayouts.XPortraitScroll _scroll;
	
	
	[SerializeField]
	private GameObject _normalBar;
	[SerializeField]
	private GameObject _jieSuanBar;
	private bool _isJieSuan;
	[SerializeField]
	private CommonButtonWithMask _okBtn;
	
	[SerializeField]
	private GameObject _redTitleBar;
	[SerializeField]
	private GameObject _blueTitleBar;
	
	private List<PersonerRankRewardView> _awardItems = new List<PersonerRankRewardView>();
	
	void Awake(){
		// When the list starts moving, the touch is passed to every item as NotifyTouchUp. Items
		// that handle it can release their pressed state while the scroll takes over.
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += 
			(TouchWrapper w)=>
		{
			_layout.Foreach((XLayouts.XItem item)=>
			                {
				item.BroadcastMessage("NotifyTouchUp",w,SendMessageOptions.DontRequireReceiver);
			});
		};
		// This subscription is removed in OnDestroy, so no handler is left on the layout after
		// this panel is gone.
		_layout.delegateOnChildRemoved += OnChildRemoved;
	}
	
	
	/// <summary>
	/// Items the layout reports as removed are destroyed, not kept for reuse.
	/// </summary>
	void OnChildRemoved (XLayouts.XItem obj)
	{
		Destroy(obj.gameObject);
	}
	void OnDestroy(){
		_layout.delegateOnChildRemoved -= OnChildRemoved;
	}
	public void GoToListTop(){
		_scroll.progress = 0;
	}
	public void SetListMoveEnable(bool enable){
		_scroll.GetComponent<TouchableObject>().isTouchAble = enable;
	}
	
	
	
	public PersonerRankRewardView AddItem ()
	{
		var item = Instantiate (PrefabAwardItem) as GameObject;
		var itemView = item.GetComponent<PersonerRankRewardView>();
		// The item is first parented to this panel. LayoutItemForAdd then moves it under the
		// layout.
		itemView.transform.parent = transform;
		// Items are stored in add order, so GetAwardItem(0) is the first item added.
		_awardItems.Add (itemView);
		LayoutItemForAdd(itemView.GetComponent<XLayouts.XItem>());
		return itemView;
	}
	
	private void LayoutItemForAdd(XLayouts.XItem item){
		item.transform.parent = _layout.transform;
		item.BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
		// The item is clipped to the scroll's rect, so parts outside the visible list area are cut
		// off.
		item.BroadcastMessage ("EnableClipBoundsAndSetTo", (_scroll as XLayouts.XItem).rect, SendMessageOptions.DontRequireReceiver);
		// Saving the progress and restoring it after AddItem keeps the list at the same scroll
		// position as content is added.
		float oldProgress = _scroll.progress;
		_layout.AddItem (item.GetComponent<XLayouts.XItem> ());
		_scroll.progress = oldProgress;
		var pos = item.transform.localPosition;
		// The z value is set to 9 after the layout has placed the item, so it overrides whatever z
		// the layout gave it.
		item.transform.localPosition = new Vector3(pos.x,pos.y,9);
	}	
	
	public void Clear(){
		// After this call, earlier indices for GetAwardItem are no longer valid.
		_awardItems.Clear();
		_layout.Clear ();
	}

	
	
	public void SetGetEvent(System.Action action){
		_getBtn.touchableObject.SetClickEvent (()=>{
			if(action !=null)
				action();
		});
	}
	
	
	public bool getBtnEnable{
		set{
			_getBtn.buttonEnabled = value;
		}
	}
	
	
	
	public PersonerRankRewardView GetAwardItem (int index)
	{
		// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
		return _awardItems [index];
	}
	
	/// <summary>
	/// Exactly one of the normal and settlement bars is active after each set.
	/// </summary>
	public bool isJieSuan {
		get {
			return _isJieSuan;
		}
		set {
			_isJieSuan = value;
			_normalBar.SetActive(!value);
			_jieSuanBar.SetActive(value);
		}
	}
	
	public void SetOKEvent(System.Action action){
		_okBtn.touchableObject.SetClickEvent (()=>{
			if(action !=null)
				action();
		});
	}

	public bool okBtnEnable{
		set{
			_okBtn.buttonEnabled = value;
		}
	}
	

	private bool _isJieSuanHasAward = true;
	/// <summary>
	/// True shows the get button with the red title. False shows the OK button with the blue title.
	/// Objects change only when this is set.
	/// </summary>
	public bool isJieSuanHasAward {
		get {
			return _isJieSuanHasAward;
		}
		set {
			_isJieSuanHasAward = value;
			_getBtn.gameObject.SetActive(value);
			_okBtn.gameObject.SetActive (!value);
			_redTitleBar.gameObject.SetActive(value);
			_blueTitleBar.gameObject.SetActive(!value);
		}
	}
	
	
	/// <summary>
	/// Call this after the scroll rect changes so every item under the layout gets the new clip
	/// bounds.
	/// </summary>
	public void UpdateChildrensTouchClipBounds(){
		_layout.BroadcastMessage ("EnableClipBoundsAndSetTo", (_scroll as XLayouts.XItem).rect, SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// This does the same as SetListMoveEnable.
	/// </summary>
	public bool scrollTouchEnable {
		set {
			_scroll.GetComponent<TouchableObject>().isTouchAble = value;
		}
	}
	public void FocusTo (int itemIndex)
	{
		_scroll.FocusItemToIndex(itemIndex,0);
	}
	
	public void SetScrollProgress (float progress)
	{
		_scroll.progress = progress;
	}
	
	
	
	
}
