/*
 * Drives a scrolling club ranking list: row views are built from a prefab, placed in the grid, and
 * given the scroll viewport's clip rect and shader, and a progress light follows dragging. A
 * pinned copy of the player's own club row sits at the top or bottom edge whenever the matching
 * in-list row is scrolled out of view. SetRankItemState tells the view which row that is; without
 * it, the pinned row stays at the bottom edge whenever canShowSelfItem and hasClub are true. The
 * view also switches between a normal and a jieSuan layout and runs a countdown text refreshed
 * once per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XLayouts;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankListView:MonoBehaviour {
	
	[SerializeField]private GameObject PrefabClubRankItem;

	
	[SerializeField]private GameObject PrefabListPregressLight;
	
	[SerializeField]private GameObject _myClubBG;
	
	[SerializeField]private XGridLayout _clubRankList;
	[SerializeField]private XPortraitScroll _scroll;
	[SerializeField]private TouchableObject _searchButton;

	[SerializeField]private NativeTextSprite _titleName;
	
	
	[SerializeField]private NativeTextSprite _time;
	

	[SerializeField]private ClubRankItemView		_selfItem;
	
	private ListProgressLightView _listProgressLight;
	
	/// <summary>
	/// Every row this view creates, in creation order; the index and clubID lookups below search
	/// this list, and Clear empties it along with the grid.
	/// </summary>
	private List<ClubRankItemView> _clubRankItems = new List<ClubRankItemView>();
	
	
	/// <summary>
	/// Created on first read as a child of this view, set to portrait orientation.
	/// </summary>
	public ListProgressLightView listProgressLight {
		get {
			if (_listProgressLight == null) {
				_listProgressLight = (Instantiate(PrefabListPregressLight) as GameObject).GetComponent<ListProgressLightView>();
				_listProgressLight.transform.parent = transform;
				_listProgressLight.isLandscape = false;
			}
			
			return _listProgressLight;
		}
	}
	
	private void Awake () {

		listProgressLight.transform.localPosition = new Vector3(413.3f, -46.0f, -15f);
		listProgressLight.gameObject.SetActive(false);
		
		// When a drag starts, the light is sized to the scroll height, and every row is sent
		// NotifyTouchUp with the touch so rows that handle it can react.
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += delegate(TouchWrapper w) {
			listProgressLight.SetLenth(_scroll.localSize.y);
			listProgressLight.Show();
			_clubRankList.Foreach(delegate(XItem item) {
				item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);  
			});
		};
		
		_scroll.delegateOnProgressChange += delegate(float progress) {
			listProgressLight.SetProgress(progress);
		};
		
		_scroll.delegateOnMoveStop += delegate(float progress) {
			listProgressLight.Hide();
		};
		
		// Rows the grid removes come back here to be destroyed; OnDestroy unsubscribes this
		// handler.
		_clubRankList.delegateOnChildRemoved += OnChildRemoved;
		
	}
	
	void Start () {
	}
	
	void Update () {
        // Runs every frame because the in-list row's position changes while scrolling.
        UpdateSelfItemPos();
	}
	
	
	private void InitialItems() {
		// Builds 50 rows with fixed sample values, ranked 1 to 50, and fills the pinned row the
		// same way.
		for (int i = 0; i < 50; i++) {
			ClubRankItemView rankItem = (Instantiate(PrefabClubRankItem) as GameObject).GetComponent<ClubRankItemView>();
			_clubRankItems.Add(rankItem);
			
			rankItem.clubPoint = 8000000;
			rankItem.clubID = i;
			rankItem.clubName = "dfgweafwefafaw jfijfiawefjiwfjiwajfeiawjfiawjfei";
			rankItem.rankNumber = i + 1;
			rankItem.setClubMember(49,50);
			
			LayoutItemForAdd(rankItem.GetComponent<XItem>());
		}
		
		_selfItem.clubPoint = 8000000;
		_selfItem.clubID = 55;
		_selfItem.clubName = "dfgweafwefafaw jfijfiawefjiwfjiwajfeiawjfiawjfei";
		_selfItem.rankNumber = 55;
		_selfItem.setClubMember(49,50);
		

	}

	private void OnChildRemoved(XItem obj) {
		
		// The highlight background is moved back under this view first; destroying the row would
		// otherwise destroy the highlight with it.
		if (_myClubBG.transform.parent == obj.transform) 
		{
			_myClubBG.SetActive(false);
			_myClubBG.transform.parent = transform;
		}
		
		Destroy(obj.gameObject);
		
	}
	
	private void OnDestroy() {
		_clubRankList.delegateOnChildRemoved -= OnChildRemoved;
	}
	
	public string titleName {
		set {
			_titleName.text = value;
		}
	}
	
	public void SetSearchClickEvent(System.Action delegateOnClick) {
		// Checks the callback at click time, so passing null makes the button do nothing.
		_searchButton.SetClickEvent(delegate() {
			if (delegateOnClick != null) {
				delegateOnClick();
			}
		});
	}
	
	
	
	
	
	public void GoToListTop() {
		_scroll.progress = 0;
	}
	
	
	
	public void SetListMoveEnable(bool enable) {
		_scroll.GetComponent<TouchableObject>().isTouchAble = enable;
	}
	
	
	/// <summary>
	/// Creates a blank row, records it and adds it to the grid; the caller fills in its fields.
	/// </summary>
	public ClubRankItemView  AddChatItem(GuildInfo rankInfo) {
		ClubRankItemView rankItem = (Instantiate(PrefabClubRankItem) as GameObject).GetComponent<ClubRankItemView>();
		rankItem.transform.parent = transform;
		_clubRankItems.Add(rankItem);
		
		LayoutItemForAdd(rankItem.GetComponent<XItem>());
		
		return rankItem;
	}
	
	
	
	public bool hasClub {
		get {
			return _hasClub;
		}
		set {
			_hasClub = value;
		}

	}
	
	
	private bool _hasClub;

	

	private float PositionYUp {
		get {
			if (isJieSuan) {
				Vector3 screenTop01 = Camera2D.instance.FitPosition(new Vector3(0, 240, -100));
				return screenTop01.y - 196.15f;
			}
			
			
			
			Vector3 screenTop = Camera2D.instance.FitPosition(new Vector3(0, 240, -100));
			return screenTop.y - 116 - 18;	
		}
	}
	
	/// <summary>
	/// Lower edge for pinning: the camera-fitted y of screen line -240, plus 42.
	/// </summary>
	private float PositionYDown {
		get {
			Vector3 screenTop = Camera2D.instance.FitPosition(new Vector3(0, -240, -100));
			return screenTop.y + 42;		
		}
	}
	

	public bool canShowSelfItem {
        get;
        set;
	}


    /// <summary>
    /// The pinned row is hidden unless both canShowSelfItem and hasClub are true. If the club has a
    /// row in the list, the pinned copy appears 1 below the upper edge when that row's y is above
    /// it, 1 below the lower edge when the row is below that, and is hidden while the row is
    /// between the edges. With no row in the list it always sits at the lower edge.
    /// </summary>
    private void UpdateSelfItemPos()
    {
		if (canShowSelfItem)
        {
			if(hasClub)
			{
				if (_clubInList)
                {
					Vector3 v =_selfItemInList.transform.position;
					if(v.y > PositionYUp)
					{
						_selfItem.gameObject.SetActive(true);
						_selfItem.transform.localPosition = new Vector3(_selfItem.transform.localPosition.x, 
																		PositionYUp - 1.0f, 
						                                                _selfItem.transform.localPosition.z);
					}
					else if(v.y < PositionYDown)
					{
						_selfItem.gameObject.SetActive(true);
						_selfItem.transform.localPosition = new Vector3(_selfItem.transform.localPosition.x, 
																		PositionYDown - 1.0f, 
						                                                _selfItem.transform.localPosition.z);
					}
					else
					{
						_selfItem.gameObject.SetActive(false);
					}
				}
				else
				{
					_selfItem.gameObject.SetActive(true);
					_selfItem.transform.localPosition = new Vector3(_selfItem.transform.localPosition.x, 
						PositionYDown - 1.0f, 
						_selfItem.transform.localPosition.z);
				}	
			}
			else
			{
				_selfItem.gameObject.SetActive(false);
			}
            
        }
        else
        {
			_selfItem.gameObject.SetActive(false);
		}
	}


    /// <summary>
    /// Records whether the player's club is in the list. When it is, the highlight background is
    /// reparented onto that row just in front of it (z -0.1). Returns the pinned row so the caller
    /// can fill it.
    /// </summary>
    public ClubRankItemView SetRankItemState(ClubRankItemView item , bool isShow) {
		
		_clubInList = isShow;
		
		if(isShow)
		{
			_selfItemInList = item;
		
			_myClubBG.SetActive(true);
			_myClubBG.transform.parent = item.transform;
			_myClubBG.transform.localPosition = new Vector3(0, 0, -0.1f);

		}
		else
		{
			_myClubBG.SetActive(false);
			
		}

        return _selfItem;
	}
	
	
	
	/// <summary>
	/// Rows go under the grid and get the shader and scroll clip rect by broadcast. Scroll progress
	/// is saved and restored around AddItem so adding a row does not move the view, and local z is
	/// then forced to 9.
	/// </summary>
	private void LayoutItemForAdd(XItem item) {
		
		item.transform.parent = _clubRankList.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
		
		float progress = _scroll.progress;
		_clubRankList.AddItem(item.GetComponent<XItem>());		
		_scroll.progress = progress;
		
		Vector3 v = item.transform.localPosition;
		item.transform.localPosition	 = new Vector3(v.x, v.y, 9);		
	}
	
	private bool _clubInList;
	private ClubRankItemView _selfItemInList;
	
	private System.DateTime	_targetTime;
	private System.Action	_onDone;
	
	/// <summary>
	/// Target time and callback are stored first so ReStartTimeCount can resume. A zero or negative
	/// span shows zero and calls onDone at once. On an inactive object no coroutine is started,
	/// since Unity cannot run one there; StopAllCoroutines ends any earlier countdown before a new
	/// one starts.
	/// </summary>
	public void StartTimeCount(System.TimeSpan time, System.Action onDone)
	{				
		_targetTime = System.DateTime.Now.Add(time);
		_onDone		= onDone;
		
		if(time <= System.TimeSpan.Zero)
		{
			StopAllCoroutines();
			timeRemain = System.TimeSpan.Zero;
			if(onDone != null)
			{
				onDone();
			}
			return;
		}
		
		if(!gameObject.activeInHierarchy)
		{
			return;
		}
		
		StopAllCoroutines();
		
		if(!this.gameObject.activeSelf)
			return;
		
		StartCoroutine(RoutineTimeCount(time, onDone));
		
	}
	
	
	public void ReStartTimeCount()
	{
		// Remaining time is recomputed from the stored target; if it has already passed,
		// StartTimeCount fires the stored callback immediately.
		_timeRemain = _targetTime - System.DateTime.Now;
		StartTimeCount(_timeRemain, _onDone);
	}

	System.TimeSpan _timeRemain;
	/// <summary>
	/// Each tick measures against the wall-clock target, so late frames do not add drift. On expiry
	/// it calls the stored _onDone field, not the onDone parameter.
	/// </summary>
	private IEnumerator RoutineTimeCount(System.TimeSpan restTime, System.Action onDone)
	{		
		System.DateTime targetTime = System.DateTime.Now + restTime;
		System.TimeSpan span = restTime;

		while(true)
		{
			span = targetTime - System.DateTime.Now;
			if(span <= System.TimeSpan.Zero)
			{
				timeRemain = System.TimeSpan.Zero;
				if(_onDone != null)
				{
					_onDone();
				}
				yield break;
			}
			
			timeRemain	= span;
			yield return new WaitForSeconds(1f);
		}
		
		
	}
	
	
	string _timeText;
	
	/// <summary>
	/// With whole days the text drops seconds: 1 day 3 h 4 m shows "1d 3h 4m"; otherwise 2 h 5 m 30
	/// s shows "2h 5m 30s".
	/// </summary>
	public System.TimeSpan timeRemain {
		get {
			return _timeRemain;
		}
		set {
			_timeRemain = value;
			if(value.Days > 0)
			{
				_timeText = value.Days + "d " + value.Hours + "h " + value.Minutes + "m";
			
			}
			else
			{
				_timeText = value.Hours + "h " + value.Minutes + "m " + value.Seconds + "s";
			
			}
			_time.text		= _timeText;
		}
	}
	
	

	public void Clear() {
		_clubRankItems.Clear();
		_clubRankList.Clear();
	}
	
	
	
	public void Show() {
		gameObject.SetActive(true);
		// Showing re-sends the clip rect to every row.
		UpdateChildrensTouchClipBounds();
	}
	
	
	
	public void Hide() {
		gameObject.SetActive(false);
	}
	
	
	
	public void UpdateChildrensTouchClipBounds() {
		_clubRankList.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
	}
	
	public bool scrollTouchEnable {
		set {
			_scroll.GetComponent<TouchableObject>().isTouchAble = value;
		}
	}
	
	
	[SerializeField]private GameObject _normalBar;
	[SerializeField]private GameObject _jieSuanBar;
	
	private bool _isJieSuan;
	/// <summary>
	/// Swaps the bars, moves the scroll and progress light to the same y, and sets the occupied
	/// height (192.15 at y -77.075 in jieSuan, 130 at y -46 otherwise); it also changes
	/// PositionYUp.
	/// </summary>
	public bool isJieSuan {
		get {
			return _isJieSuan;
		}
		set {
			_isJieSuan = value;

			_normalBar.SetActive(!value);
			_jieSuanBar.SetActive(value);
			
			if (value) {
				_scroll.transform.localPosition = new Vector3(129.0f, -77.075f, -15);
				
				GetComponent<UIFitForList>().occupySizeY = 192.15f;
				listProgressLight.transform.localPosition = new Vector3(413.3f, -77.075f  , -15f);
			}
			else {
				_scroll.transform.localPosition = new Vector3(129.0f, -46.0f, -15);

				GetComponent<UIFitForList>().occupySizeY = 130;
				listProgressLight.transform.localPosition = new Vector3(413.3f, -46.0f, -15f);

			}
		}
	}
	
	[SerializeField]private NativeTextSprite _jieSuanSeason;
	public int jieSuanSeason {
		set {
			_jieSuanSeason.text = StringConfig.GetString("DialogSeason") + " " + value;
			_jieSuanSeason.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	/// <summary>
	/// Taller variant: each case raises y by 24 (-77.075 to -53.075, -46 to -22) and adds 48 to the
	/// occupied height (192.15 to 240.15, 130 to 178).
	/// </summary>
	public void SetListWhenMyClubRankBiggerThan(bool isJieSuan) {
		if (isJieSuan) {
			_scroll.transform.localPosition = new Vector3(129.0f, -53.074997f, -15);
				
			GetComponent<UIFitForList>().occupySizeY = 240.15f;
			listProgressLight.transform.localPosition = new Vector3(413.3f, -53.074997f  , -15f);
		}
		else {
			_scroll.transform.localPosition = new Vector3(129.0f, -22.0f, -15);

			GetComponent<UIFitForList>().occupySizeY = 178;
			listProgressLight.transform.localPosition = new Vector3(413.3f, -22.0f, -15f);

		}
	}
	
	
	private ClubRankItemView _searchedClubRankItem;
	/// <summary>
	/// A single search-result row, created on first read and added to both the list and the grid.
	/// </summary>
	public ClubRankItemView searchedClubRankItem {
		get {
			if (_searchedClubRankItem == null) {
				_searchedClubRankItem = (Instantiate(PrefabClubRankItem) as GameObject).GetComponent<ClubRankItemView>();
				_searchedClubRankItem.transform.parent = transform;
				_clubRankItems.Add(_searchedClubRankItem);
				
				LayoutItemForAdd(_searchedClubRankItem.GetComponent<XItem>());
			}
			
			return _searchedClubRankItem;
		}
	}
	
	
	/// <summary>
	/// Linear search by clubID; returns the first match, or null when info is null or no row
	/// matches.
	/// </summary>
	public ClubRankItemView GetClubRankItem(GuildInfo info) {
		if (info == null) return null;
		
		for (int i = 0; i < _clubRankItems.Count; i++) {
			if (_clubRankItems[i].clubID == info.GuildID) {
				return _clubRankItems[i];
			}
		}
		
		return null;
	}
	
	
	public ClubRankItemView GetClubRankItemByIndex(int index) {
		// Returns null for any index outside 0 to Count-1, including on an empty list.
		if (index >= 0 && index <= _clubRankItems.Count - 1) {
			return _clubRankItems[index];
		}
		return null;
	}
	
	
	/// <summary>
	/// Matches by clubID, not by reference, so it returns the index of the first row sharing the
	/// item's id, or -1 for null or no match.
	/// </summary>
	public int GetClubRankItemIndex(ClubRankItemView item) {
		if (item == null) {
			return -1;
		}
		
		for (int i = 0; i < _clubRankItems.Count; i++) {
			if (_clubRankItems[i].clubID == item.clubID) {
				return i;
			}
		}
		return -1;
	}
	
	
	public void FocusToClubRankItem(int index) {

        _scroll.FocusItemToIndex(index, 1);
	}
	
	
	
}
