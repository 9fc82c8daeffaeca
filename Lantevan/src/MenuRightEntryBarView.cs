/*
 * Runs the right-hand race entry panel of the city menu. The Add*RaceEntry methods create entry
 * cards from prefabs and sort them into locked and unlocked lists. Layout then moves them into the
 * horizontal XGridLayout, unlocked ones first, so the call order is add, then Layout. SelectLeague
 * and OpenLeague track a single selected card and scroll it into view. Show and Hide slide the
 * panel in from and out to x = 3000, and both drive the lazily created city selection bar at the
 * same time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using XLayouts;


public class MenuRightEntryBarView : MonoBehaviour
{
	//cityEntry
	[SerializeField] private GameObject PrefabSelectCityBar;
	/// <summary>
	/// Created on first read of selectCityBar; always read it through that property.
	/// </summary>
	private MenuSelectCityBarView _selectCityBar;
	
	[SerializeField] private GameObject PrefabCareerRaceEntry;
	[SerializeField] private GameObject PrefabRankRaceEntry;
	[SerializeField] private GameObject PrefabEliminationRaceEntry;
	[SerializeField] private GameObject PrefabPVPRaceEntry;
	[SerializeField] private GameObject Prefab3v3RaceEntry;
	
	[SerializeField]
	private GameObject wrapper;
	
	[SerializeField]
	private XGridLayout _raceList;
	[SerializeField]
	private XLandscapeScroll _scroll;

	
	[SerializeField] private GameObject _lock;
	[SerializeField] private GameObject _unlockAndNoCar;
	[SerializeField] private CommonButtonWithMask _goButton;
	[SerializeField] private CommonButtonWithMask _dealShipButton;
	
	[SerializeField] private NativeTextSprite _buyCarTips;
	[SerializeField] private NativeRichText _lockDes;
	
	
	/// <summary>
	/// The card most recently chosen by SelectLeague or OpenLeague; the previous one is told to
	/// hide its detail when another is chosen.
	/// </summary>
	private GameObject _selectedCard;
	
	/// <summary>
	/// Entries wait in these lists until Layout parents them into the grid; RemoveAllEntrys is the
	/// only place that clears the lists.
	/// </summary>
	private List<XItem> _lockItems = new List<XItem>();
	private List<XItem> _unLockItems = new List<XItem>();
	
	/// <summary>
	/// Plain data bags for race entries; nothing in this class reads them.
	/// </summary>
	public class RaceConfig
	{
		public string title;
		public int level;
		
		public int gloryMin;
		public int gloryMax;
		
		public bool isLocked;
		public Action onGo;
		
		public Action onSelectCar;
	}
	
	public class RankRaceConfig : RaceConfig
	{
		public RankRaceState state;
		public int rank;
		public TimeSpan timeSpan;
		
		public RaceRewardWrapper firstReward;
		public RaceRewardWrapper secondReward;
		public RaceRewardWrapper thirdReward;
		
		public RaceRewardWrapper myReward;
	}
	
	public class EliminationRaceConfig : RaceConfig
	{
		public int maxRaceCount;
		public int leftRaceCount;
		
		public RaceRewardWrapper firstReward;
	}
	

	

	public CommonButtonWithMask dealerShipBt
	{
		get{return _dealShipButton;}
	} 
	
	void Awake()
	{
		// A new touch on the list stops any scroll tween started by AutoMoveList, so the user's
		// drag is not fought by the animation.
		_scroll.GetComponent<UILandscapeListTouch>().delegateOnDownEvent += ()=>{
			iTween.Stop(_raceList.gameObject);
		};
		// When a drag begins, every entry is told its touch is up, which cancels press highlights
		// (see MenuRace3v3EntryView.NotifyTouchUp).
		_scroll.GetComponent<UILandscapeListTouch>().delegateOnMoveStart += (TouchWrapper w)=>{
			_raceList.Foreach((XItem item)=>{
				item.BroadcastMessage("NotifyTouchUp",w,SendMessageOptions.DontRequireReceiver);
			});
		};
		// Items removed from the grid are destroyed, so a removed entry cannot be reused.
		_raceList.delegateOnChildRemoved += OnChildRemoved;
	}
	
	void Start()
	{
		// Places the city bar 86.7 units below the camera-fitted y = 240, and parks the panel at x
		// = 3000 off screen until Show.
		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0,240f,0));
		pos.y -=86.7f;
		selectCityBar.transform.localPosition = new Vector3(1,pos.y,-10);
		wrapper.transform.localPosition = new Vector3(3000f,0,0);
	}
	
	void OnDestroy()
	{
		_raceList.delegateOnChildRemoved -= OnChildRemoved;
	}
	
	void OnChildRemoved(XItem item)
	{
		UnityEngine.Object.Destroy(item.gameObject);
	}
	
	
	/// <summary>
	/// Write-only: a locked city shows only the lock notice, an unlocked city without a car shows
	/// only the no-car notice, and any other state shows the race list.
	/// </summary>
	public MenuCityState state
	{
		set
		{
			switch(value)
			{
				case MenuCityState.Lock:
				{
					_lock.SetActive(true);
					_unlockAndNoCar.SetActive(false);
					_scroll.gameObject.SetActive(false);
					break;
				}
				case MenuCityState.UnlockAndNocar:
				{
					_lock.SetActive(false);
					_unlockAndNoCar.SetActive(true);
					_scroll.gameObject.SetActive(false);
					break;
				}
				default:
				{
					_lock.SetActive(false);
					_unlockAndNoCar.SetActive(false);
					_scroll.gameObject.SetActive(true);
					break;
				}
			}
		}
	}
	
	public bool isGoButtonEnable
	{
		set
		{
			_goButton.buttonEnabled = value;
		}
	}
	
	public void SetGoEvent(Action action)
	{
		_goButton.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}
	
	public void SetDealShipEvent(Action action)
	{
		_dealShipButton.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}

	
	public string lockDes
	{
		set{_lockDes.SetRichTextWidthLimitWidth(value,300); }
	}

	public string buyCarTips
	{
		set{_buyCarTips.SetTextWithLimitWidth(value,350);}
	}
	
	/// <summary>
	/// Does nothing unless the player has a car equipped for the current tier. The check may show a
	/// dialog instead.
	/// </summary>
	public void SelectLeague(GameObject obj)
	{
		if(GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier))
		{
			if(_selectedCard != null&&_selectedCard !=obj)
			{
				_selectedCard.BroadcastMessage("HideDetail",SendMessageOptions.DontRequireReceiver); 
			}
			_selectedCard = obj;
			StartCoroutine(AutoMoveList());
			
			_selectedCard.BroadcastMessage("MoveDetailWhenClick",SendMessageOptions.DontRequireReceiver);
		}
	}

	public void OpenLeague(GameObject obj)
	{
		if(GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier))
		{
			if(_selectedCard != null&&_selectedCard !=obj)
			{
				_selectedCard.BroadcastMessage("HideDetail",SendMessageOptions.DontRequireReceiver); 
			}
			_selectedCard = obj;
			StartCoroutine(AutoMoveList());
			
			_selectedCard.BroadcastMessage("OpenDetailView",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Waits 0.31 s, then scrolls so the selected card sits at local x = 66. A card at x = 200
	/// gives dx = -134, which CheckMoveTo may clamp. The tween time is the distance to the list's
	/// current x divided by 700, so 350 units takes 0.5 s.
	/// </summary>
	IEnumerator AutoMoveList()
	{
		if(_selectedCard != null)
		{
			yield return new WaitForSeconds(0.31f);
			Vector3 pos = _selectedCard.transform.localPosition;
			float dx = -pos.x+66f;
			dx = _scroll.CheckMoveTo(dx);
			iTween.MoveTo(_raceList.gameObject,iTween.Hash("x",dx,"time",Mathf.Abs(dx-_raceList.transform.position.x)/700f,"easetype",iTween.EaseType.easeInOutSine));
		}
	}
	
	public void MoveList(float dx)
	{
		_raceList.transform.localPosition+=(new Vector3(dx,0,0));	
	}
	
	public MenuSelectCityBarView selectCityBar
	{
		get
		{
			if(_selectCityBar == null)
			{
				// Starts inactive; Show activates it through its own Show method.
				_selectCityBar = (UnityEngine.Object.Instantiate(PrefabSelectCityBar) as GameObject).GetComponent<MenuSelectCityBarView>();
				_selectCityBar.transform.parent = transform;
				_selectCityBar.gameObject.SetActive(false);
			}
			return _selectCityBar;
		}
	}
	
	public MenuCareerRaceEntryView AddCareerRaceEntry()
	{
		MenuCareerRaceEntryView mreView = (UnityEngine.Object.Instantiate(PrefabCareerRaceEntry) as GameObject).GetComponent<MenuCareerRaceEntryView>();
		AddItems(mreView.GetComponent<XItem>(),false);
		return mreView;
	}
	
	public MenuPVPEntryView AddPVPRaceEntry(bool locked)
	{
		MenuPVPEntryView mreView = (UnityEngine.Object.Instantiate(PrefabPVPRaceEntry) as GameObject).GetComponent<MenuPVPEntryView>();
		AddItems(mreView.GetComponent<XItem>(),locked);
		return mreView;
	}
	
	public MenuRace3v3EntryView Add3v3RaceEntry(bool locked)
	{
		MenuRace3v3EntryView mreView = (UnityEngine.Object.Instantiate(Prefab3v3RaceEntry) as GameObject).GetComponent<MenuRace3v3EntryView>();
		AddItems(mreView.GetComponent<XItem>(),locked);
		return mreView;
	}
	
	/// <summary>
	/// Only records the item; nothing is parented or laid out until Layout runs.
	/// </summary>
	private void AddItems(XItem item,bool locked)
	{
		if(locked)
		{
			_lockItems.Add(item);
		}else
		{
			_unLockItems.Add(item);
		}
	}
	
	/// <summary>
	/// Unlocked entries are added first, so locked ones always come after them in the grid.
	/// </summary>
	public void Layout()
	{
		for(int i = 0; i < _unLockItems.Count; i++)
		{
			LayoutItemForAdd(_unLockItems[i]);
		}
		
		for(int i = 0; i < _lockItems.Count; i++)
		{
			LayoutItemForAdd(_lockItems[i]);
		}
	}
	
	public MenuRankRaceEntryView AddRankRaceEntry(bool locked)
	{
		MenuRankRaceEntryView mrrView = (UnityEngine.Object.Instantiate(PrefabRankRaceEntry) as GameObject).GetComponent<MenuRankRaceEntryView>();
		AddItems(mrrView.GetComponent<XItem>(),locked);
		return mrrView;
	}
	
	public MenuEliminationRaceEntryView AddEliminationRaceEntry(bool locked)
	{
		MenuEliminationRaceEntryView meerView = (UnityEngine.Object.Instantiate(PrefabEliminationRaceEntry) as GameObject).GetComponent<MenuEliminationRaceEntryView>();
		AddItems(meerView.GetComponent<XItem>(),locked);
		return meerView;
	}
	
	[ContextMenu("RemoveAll")]
	public void RemoveAllEntrys()
	{
		_lockItems.Clear();
		_unLockItems.Clear();
		_raceList.Clear();
	}
	
	/// <summary>
	/// Removing from the grid leaves the item in the locked or unlocked list.
	/// </summary>
	public void RemoveEntry(XItem item)
	{
		_raceList.RemoveItem(item.GetComponent<XItem>());
	}

	
	void LayoutItemForAdd(XItem item,bool isFromMe = false)
	{
		item.transform.parent = _raceList.transform;
		
		Vector3 pos = item.transform.localPosition;
		// Keeps x and y but forces depth 29 inside the list.
		item.transform.localPosition = new Vector3(pos.x,pos.y,29);
		
		item.BroadcastMessage("EnableClipBoundsAndSetTo",_scroll.rect,SendMessageOptions.DontRequireReceiver);
		
		// Adding an item changes the content length and so the scroll progress; saving and
		// restoring the progress keeps the visible position.
		float progress = _scroll.progress;
		_raceList.AddItem(item);
		_scroll.progress = progress;
	}
	
	
	public bool isTouchable
	{
		set{_scroll.GetComponent<TouchableObject>().isTouchAble = value;}
	}
	
	/// <summary>
	/// Stops any running slide and restarts from x = 3000, so calling Show during a Hide still ends
	/// visible.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		iTween.Stop(wrapper);
		selectCityBar.Show();
		wrapper.transform.localPosition = new Vector3(3000,0,0);
		iTween.MoveTo(wrapper,iTween.Hash("islocal",true,"position",new Vector3(0,0,0),"time",0.47f,"oncompletetarget",gameObject,"oncomplete","OnShowComplete"));
	}

	/// <summary>
	/// Clip bounds are refreshed once the slide ends, because the entries' on-screen rect has only
	/// then settled.
	/// </summary>
	void OnShowComplete()
	{
		UpdateChildrensTouchClipBounds();
	}

	
	public void Hide()
	{
		selectCityBar.Hide();
		iTween.MoveTo(wrapper,iTween.Hash("islocal",true,"position",new Vector3(3000,0,0),"time",0.47f,"oncompletetarget",gameObject,"oncomplete","OnHideComplete"));
	}
	
	/// <summary>
	/// The panel is deactivated only after the slide-out finishes, so the animation is seen.
	/// </summary>
	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	public void UpdateChildrensTouchClipBounds()
	{
		_raceList.BroadcastMessage("EnableClipBoundsAndSetTo",_scroll.rect,SendMessageOptions.DontRequireReceiver);
	}
	
}
