/*
 * Drives the bag panel: a slide-in overlay that lists the player's materials, chests, part packs
 * and random packs from BagController, filtered by a category tab and a color (level) tab. Tab and
 * color choices are written to BagController.selectedTab and selectedLevel, and its onTabSelected
 * and onLevelSelected events trigger UpdateContent, which clears the list and refills it over
 * several frames in a coroutine. Item views are pooled: removal from the list container recycles
 * them into per-kind free lists, and the Add methods reuse them before instantiating prefabs. Four
 * id-keyed maps connect BagController count-change events to the live views, so single items can
 * be updated or removed without a rebuild.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The object must be active for OnEnable to subscribe to BagController's static events, and Hide
/// ends by deactivating it, so a hidden panel gets no count or tab updates.
/// </summary>
public class BagPanelView : MonoBehaviour
{
	#region
	[SerializeField] private RGBARectangle _mask;
	[SerializeField] private GameObject PrefabMaterialItem;
	[SerializeField] private GameObject PrefabChestItem;
	[SerializeField] private GameObject PrefabPackageItem;
	[SerializeField] private UILandscapeListDefalutController _list;
	[SerializeField] private GameObject _listBar;
	[SerializeField] private GameObject _tabBar;
	[SerializeField] private GameObject PrefabTab;
	[SerializeField] private GameObject _titleBar;
	[SerializeField] private NativeTextSprite _title;
	[SerializeField] private NativeTextSprite _capacity;
	[SerializeField] private GameObject _colorTabBar;
	[SerializeField] private GameObject PrefabColorTab;
	[SerializeField] private NativeTextSprite _description;
	[SerializeField] private GameObject _colorTabBarAll;
	[SerializeField] private GameObject _leftTabBar;
	[SerializeField] private CommonButton _capacityExpendBtn;
	[SerializeField] PurchaseView _blackCoinBar;
	[SerializeField] TouchableObject _helpBtn;
	
	#endregion
	
	/// <summary>
	/// Pools of views recycled by OnContainerItemRemoved. Part packs and random packs share the
	/// package pool because both use BagPackageItemView.
	/// </summary>
	List<BagMaterialItemView> _freeMaterialItems = new List<BagMaterialItemView>();
	List<BagChestItemView> _freeChestItems = new List<BagChestItemView>();
	List<BagPackageItemView> _freePackageItems = new List<BagPackageItemView>();
	
	List<BagPanelTabView> _tabs = new List<BagPanelTabView>();
	List<BagPanelColorTabView> _colorTabs = new List<BagPanelColorTabView>();
	BagPanelColorTabView _selectedColorTab;
	BagPanelTabView _selectedTab;
	/// <summary>
	/// At most one item is selected at a time, across all item kinds; null means nothing is
	/// selected.
	/// </summary>
	UIContainerItem _selectedItem;
	
	/// <summary>
	/// Each item kind has its own map, so the same id may appear in two maps without clashing.
	/// Within one map, Dictionary.Add in LayoutItemForAdd throws on a duplicate id.
	/// </summary>
	Dictionary<long, UIContainerItem> _materialItemMap = new Dictionary<long, UIContainerItem>();
	Dictionary<long, UIContainerItem> _chestItemMap = new Dictionary<long, UIContainerItem>();
	Dictionary<long, UIContainerItem> _partPackItemMap = new Dictionary<long, UIContainerItem>();
	Dictionary<long, UIContainerItem> _randomPackItemMap = new Dictionary<long, UIContainerItem>();
	
	string _titlePrefix = "ComponentTag";
	string _descriptionPrefix = "ComponentTagDes";
	
	/// <summary>
	/// Duration in seconds shared by every slide and fade tween in the panel.
	/// </summary>
	float _aniTime = 0.5f;
	/// <summary>
	/// Sets the panel in its hidden start pose, builds the tabs and hooks the list callbacks. It
	/// then calls Hide, whose fade ends by deactivating the whole object.
	/// </summary>
	void Awake()
	{
		// The help button uses a 36 by 36 touch area centered on its origin. Pressing snaps it to
		// scale 0.3, and releasing springs it back to 0.6 over one second.
		_helpBtn.isCustomTouchBounds =true;
		_helpBtn.customBounds = new Rect(-18,-18,36,36);
		_helpBtn.SetDownEvent(()=>{
			// Stops any running release tween so it cannot overwrite the pressed scale.
			iTween.Stop(_helpBtn.gameObject);
			_helpBtn.transform.localScale = new Vector3(0.3f,0.3f,1);
		});
		_helpBtn.SetUpEvent(()=>{
			iTween.ScaleTo(_helpBtn.gameObject,iTween.Hash("scale",new Vector3(0.6f,0.6f,1),"time",1f,"easetype",iTween.EaseType.easeOutElastic));
		});
		// 初始化位置
		transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
		// Mask starts fully transparent. Show and Hide fade its alpha from whatever value it has
		// at that moment.
		_mask.meshWrapper.Color = new Color(.10980392f, .10980392f, .10980392f, 0.0f);
		// 600 + 220 = 820 puts the list off-screen to the right. Show and Hide use the same start
		// pose.
		_listBar.transform.localPosition = new Vector3(600.0f + 220 ,0.0f, 0.0f);
		_titleBar.transform.localPosition = new Vector3(0.0f, -20.0f, -30.0f);
		_leftTabBar.transform.localPosition = new Vector3(-560.0f, -245.0f, -20.0f);
		_tabBar.transform.localPosition = new Vector3(0.0f, -50.0f, -40.0f);
		
		// 生成10个Tab
		GenerateTabs();
		
		// Removed children are pooled in OnContainerItemRemoved, so views are reused instead of
		// being destroyed.
		_list.container.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts moving, every child and its descendants get NotifyTouchUp.
		// DontRequireReceiver lets children without that handler ignore the message.
		_list.delegateOnMoveStart += (w) => {
			for(int i = 0; i < _list.container.Count; ++i)
			{
				_list.container[i].BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
			}
		};
		
		// Focusing a color tab in the wheel drives level selection through OnColorTabFocused.
		_colorTabBar.GetComponent<UIWheelList>().onItemFocused += OnColorTabFocused;
		
		_blackCoinBar.purchaseType = PurchaseType.IllegalCoin;
		blackCoinNumber = 0;
		
		SetCapacityExpendEvent(()=>{
			BagController.ShowBagExpand(false, null);
		});
		
		SetHelpEvent(()=>{
			HelpCenter.LoadComponents();
		});
		// Hide deactivates the list bar at once and the whole panel when its fade completes.
		Hide();
		_blackCoinBar.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// BagController and UserProfile events are static, so each subscription here has a matching
	/// removal in OnDisable. Without it, a disabled or destroyed panel would still receive
	/// callbacks.
	/// </summary>
	void OnEnable()
	{
		BagController.onTabSelected += OnTabSelected;
		BagController.onLevelSelected += OnLevelSelected;
		BagController.onChestCountChanged += OnChestItemCountChanged;
		BagController.onMaterialCountChanged += OnMaterialItemCountChanged;
		BagController.onPartPackCountChanged += OnPartPackItemCountChanged;
		BagController.onRandomPackCountChanged += OnRandomPackItemCountChanged;
		
		UserProfile.delegateOnBlackCoinUpdate += OnBlackCoinUpdate;
		BagController.onBagInfoUpdate += OnBagInfoUpdate;
	}
	void OnDisable()
	{
		BagController.onTabSelected -= OnTabSelected;
		BagController.onLevelSelected -= OnLevelSelected;
		BagController.onChestCountChanged -= OnChestItemCountChanged;
		BagController.onMaterialCountChanged -= OnMaterialItemCountChanged;
		BagController.onPartPackCountChanged -= OnPartPackItemCountChanged;
		BagController.onRandomPackCountChanged -= OnRandomPackItemCountChanged;
		
		UserProfile.delegateOnBlackCoinUpdate -= OnBlackCoinUpdate;
		BagController.onBagInfoUpdate -= OnBagInfoUpdate;
	}
	
	public void SetHelpEvent(System.Action action)
	{
		_helpBtn.SetClickEvent(()=>{
			if(action != null)action();
		});
	}
	
	/// <summary>
	/// Plays the pay sound on every coin update, whatever the direction of the change.
	/// </summary>
	void OnBlackCoinUpdate(int value)
	{
		blackCoinNumber = value;
		AudioController.PlayPay();
	}
	
	void OnBagInfoUpdate()
	{
		SetCapacity(BagController.totalCount, BagController.capacity);
	}
	
	/// <summary>
	/// Write-only. It only forwards the value to the purchase bar.
	/// </summary>
	public int blackCoinNumber 
	{
		set {
			_blackCoinBar.purchaseValue = value;
		}
	}
	
	/// <summary>
	/// A known id with count 0 or below removes its view, and a known id with a positive count
	/// updates the view. An unknown id is added only when its count is positive, so an update for
	/// an item that was never shown is ignored. The three handlers below follow the same rules for
	/// their own item kind and map.
	/// </summary>
	void OnMaterialItemCountChanged(BagController.BagMaterialItem item)
	{
		if (_materialItemMap.ContainsKey(item.id))
		{
			BagMaterialItemView itemView = _materialItemMap[item.id] as BagMaterialItemView;
			if (item.count <= 0)
				RemoveItem(BagItemType.Component, item.id, itemView);
			else
				itemView.materialCount = item.count;
		}
		else if (item.count > 0)
			AddMaterialItem(item);
	}
	
	void OnChestItemCountChanged(BagController.BagChestItem item)
	{
		if (_chestItemMap.ContainsKey(item.id))
		{
			BagChestItemView itemView = _chestItemMap[item.id] as BagChestItemView;
			if (item.count <= 0)
				RemoveItem(BagItemType.Chest, item.id, itemView);
			else
				itemView.chestCount = item.count;
		}
		else if (item.count > 0)
			AddChestItem(item);
	}
	
	void OnPartPackItemCountChanged(BagController.BagPartPackItem item)
	{
		if (_partPackItemMap.ContainsKey(item.id))
		{
			BagPackageItemView itemView = _partPackItemMap[item.id] as BagPackageItemView;
			if (item.count <= 0)
				RemoveItem(BagItemType.PartPack, item.id, itemView);
			else
				itemView.packageCount = item.count;
		}
		else if (item.count > 0)
			AddPartPackItem(item);
	}
	
	void OnRandomPackItemCountChanged(BagController.BagRandomPackItem item)
	{
		if (_randomPackItemMap.ContainsKey(item.id))
		{
			BagPackageItemView itemView = _randomPackItemMap[item.id] as BagPackageItemView;
			if (item.count <= 0)
				RemoveItem(BagItemType.RandomPack, item.id, itemView);
			else
				itemView.packageCount = item.count;
		}
		else if (item.count > 0)
			AddRandomPackItem(item);
	}
	
	/// <summary>
	/// Write-only. The color tab bar and the "all" bar swap positions: true slides the color bar to
	/// x 0 and the "all" bar to x -172, and false does the reverse. Each property write starts new
	/// tweens.
	/// </summary>
	public bool showColorTabBar
	{
		set
		{
			if (value)
			{
				iTween.MoveTo(_colorTabBar, iTween.Hash("position", new Vector3(0.0f, 0.0f , -1.0f),
					"islocal", true, "time", _aniTime));
				iTween.MoveTo(_colorTabBarAll, iTween.Hash("position", new Vector3(-172.0f, 0.0f , -0.5f),
					"islocal", true, "time", _aniTime));
			}
			else
			{
				iTween.MoveTo(_colorTabBarAll, iTween.Hash("position", new Vector3(0.0f, 0.0f , -0.5f),
					"islocal", true, "time", _aniTime));
				iTween.MoveTo(_colorTabBar, iTween.Hash("position", new Vector3(-172.0f, 0.0f , -1.0f),
					"islocal", true, "time", _aniTime));
			}
		}
	}
	
	/// <summary>
	/// The tab type argument is unused; UpdateContent reads the selection back from BagController.
	/// </summary>
	void OnTabSelected(BagController.BagTabType type)
	{
		UpdateContent();
	}
	
	void OnLevelSelected(int level)
	{
		UpdateContent();
	}
	
	/// <summary>
	/// Returns a view to its pool. The view is parented back under the list bar, reset and
	/// deactivated, so it stays out of the visible list until an Add method takes it again.
	/// </summary>
	void OnContainerItemRemoved(UIContainerItem item)
	{
		item.transform.parent = _listBar.transform;
		item.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		if (item.GetComponent<BagMaterialItemView>() != null)
		{
			item.GetComponent<BagMaterialItemView>().InitToBeFree();
			_freeMaterialItems.Add(item.GetComponent<BagMaterialItemView>());
		}
		
		if (item.GetComponent<BagChestItemView>() != null)
		{
			item.GetComponent<BagChestItemView>().InitToBeFree();
			_freeChestItems.Add(item.GetComponent<BagChestItemView>());
		}
		
		if (item.GetComponent<BagPackageItemView>() != null)
		{
			item.GetComponent<BagPackageItemView>().InitToBeFree();
			_freePackageItems.Add(item.GetComponent<BagPackageItemView>());
		}
				
		item.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Text is clipped to a width limit of 500; the description below uses a limit of 850.
	/// </summary>
	string title
	{
		set { _title.SetClipTextWithLimitWidth(value, 500); }
	}
	
	string description
	{
		set { _description.SetTextWithLimitWidth(value, 850); }
	}
	
	/// <summary>
	/// Shows "count/capacity", for example 37 and 50 give "37/50".
	/// </summary>
	public void SetCapacity(int count, int capacity) {
		_capacity.text = count + "/" + capacity;
	}
	
	/// <summary>
	/// Builds 10 category tabs and 6 color tabs once.
	/// </summary>
	void GenerateTabs()
	{
		for (int i = 0; i < 10; ++i)
		{
			BagPanelTabView tab = (Instantiate(PrefabTab) as GameObject).GetComponent<BagPanelTabView>();
			tab.transform.parent = _tabBar.transform;
			
			// Tab 0 is the big tab at x -361. Each later tab is 82.167 further right and 0.1
			// closer on z. For example tab 9 lands at x = -261 + 82.167 * 8 ≈ 396.3, z = -1.4 +
			// 0.8 = -0.6.
			if (i == 0)
			{
				tab.isBig = true;
				tab.transform.localPosition = new Vector3(-361.0f, 0.0f, -1.5f);
			}
			else
			{
				tab.isBig = false;
				tab.transform.localPosition = new Vector3(-261.0f + 82.167f * (i - 1), 0.0f, -1.4f + 0.1f * (i - 1));
			}
			tab.isSelected = false;
			tab.tabLabel = i.ToString();
			// Copies the loop variable so each tab's closure selects its own index. C# for-loop
			// closures would otherwise share the final value of i.
			int index = i;
			tab.SetSelectEvent(() => {
				SelectTab(index);
			});
			
			// Only the last tab, index 9, is disabled.
			tab.isEnable = index < 9 ? true : false;
			
			tab.tabIndex = index;
			_tabs.Add(tab);
		}
		
		// color tab
		for (int i = 0; i < 6; ++i)
		{
			BagPanelColorTabView tab = (Instantiate(PrefabColorTab) as GameObject).GetComponent<BagPanelColorTabView>();
			tab.transform.parent = _colorTabBar.transform;
			tab.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			// Color tabs are owned by the wheel list's container. Their order in the container
			// matches their order in _colorTabs, so the wheel's focus index can index _colorTabs
			// directly.
			_colorTabBar.GetComponent<UIWheelList>().container.AddItem(tab);
			if (i == 0)
			{
				// Only the first color tab is drawn as an icon; tabs 1 to 5 get isIcon false.
				tab.isIcon = true;
			}
			else
			{
				tab.isIcon = false;
			}
			tab.isSelected = false;
			tab.level = i;
			_colorTabs.Add(tab);
		}
	}
	
	/// <summary>
	/// Only moves the wheel. Selection state changes when the wheel reports focus through
	/// OnColorTabFocused.
	/// </summary>
	public void SelectColorTab(int index)
	{
		_colorTabBar.GetComponent<UIWheelList>().LocateTo(index);
	}
	
	/// <summary>
	/// Moves the highlight to the focused color tab and sets BagController.selectedLevel to index
	/// minus one. Tab 0 gives level -1, the same value RoutineContentUpdate passes to the filters
	/// for the All and Chest tabs. Tabs 1 to 5 give levels 0 to 4.
	/// </summary>
	void OnColorTabFocused(int index)
	{
		if (_selectedColorTab != null)
		{
			_selectedColorTab.isSelected = false;
		}
		
		_selectedColorTab = _colorTabs[index];
		_selectedColorTab.isSelected = true;
		BagController.selectedLevel = index - 1;
		// Resets the list's layout position after the filter changes.
		_list.list.InitAssemblyPos();
	}
	
	/// <summary>
	/// Highlights the tab, loads its title and description by one-based key, and stores the tab in
	/// BagController. Tab 0 reads "ComponentTag1" and "ComponentTagDes1". The index is cast
	/// straight to BagTabType, so the tab order must match that enum's order.
	/// </summary>
	public void SelectTab(int index)
	{
		if (_selectedTab != null)
		{
			_selectedTab.isSelected = false;
		}
		_tabs[index].isSelected = true;
		_selectedTab = _tabs[index];
		title = StringConfig.GetString(_titlePrefix + (index + 1).ToString());
		description = StringConfig.GetString(_descriptionPrefix + (index + 1).ToString());
		BagController.selectedTab = (BagController.BagTabType)index;
		_list.list.InitAssemblyPos();
		// The first two tabs hide the color bar; every other tab shows it.
		if (index == 0 || index == 1)
			showColorTabBar = false;
		else
			showColorTabBar = true;
	}
	
	/// <summary>
	/// Toggles selection. Clicking the selected item clears the selection. Clicking a different
	/// item deselects the previous one, whatever its view type, and selects the new one. The click
	/// sound plays in every case.
	/// </summary>
	void ClickItem(UIContainerItem item)
	{
		BagMaterialItemView material = item.GetComponent<BagMaterialItemView>();
		BagChestItemView chest = item.GetComponent<BagChestItemView>();
		BagPackageItemView package = item.GetComponent<BagPackageItemView>();
		
		if (material != null)
		{
			// already selected an item
			if (_selectedItem != null)
			{
				// clicked the same material
				if (_selectedItem == item)
				{
					material.isSelected = false;
					_selectedItem = null;
				}
				else 
				{
					// clicked another item
					if (_selectedItem.GetComponent<BagMaterialItemView>() != null)
					{
						_selectedItem.GetComponent<BagMaterialItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagChestItemView>() != null)
					{
						_selectedItem.GetComponent<BagChestItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagPackageItemView>() != null)
					{
						_selectedItem.GetComponent<BagPackageItemView>().isSelected = false;
					}
					
					material.isSelected = true;
					_selectedItem = material;
				}
			}
			else
			{
				material.isSelected = true;
				_selectedItem = material;
			}
		}
		
		if (chest != null)
		{
			if (_selectedItem != null)
			{
				if (_selectedItem == item)
				{
					chest.isSelected = false;
					_selectedItem = null;
				}
				else
				{
					if (_selectedItem.GetComponent<BagMaterialItemView>() != null)
					{
						_selectedItem.GetComponent<BagMaterialItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagChestItemView>() != null)
					{
						_selectedItem.GetComponent<BagChestItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagPackageItemView>() != null)
					{
						_selectedItem.GetComponent<BagPackageItemView>().isSelected = false;
					}
					
					chest.isSelected = true;
					_selectedItem = chest;
				}
			}
			else
			{
				chest.isSelected = true;
				_selectedItem = chest;
			}
		}
		
		if (package != null)
		{
			if (_selectedItem != null)
			{
				if (_selectedItem == item)
				{
					package.isSelected = false;
					_selectedItem = null;
				}
				else
				{
					if (_selectedItem.GetComponent<BagMaterialItemView>() != null)
					{
						_selectedItem.GetComponent<BagMaterialItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagChestItemView>() != null)
					{
						_selectedItem.GetComponent<BagChestItemView>().isSelected = false;
					}
					
					if (_selectedItem.GetComponent<BagPackageItemView>() != null)
					{
						_selectedItem.GetComponent<BagPackageItemView>().isSelected = false;
					}
					
					package.isSelected = true;
					_selectedItem = package;
				}
			}
			else
			{
				package.isSelected = true;
				_selectedItem = package;
			}
		}
		
		AudioController.Play("slideOut");
	}
	
	/// <summary>
	/// Takes a material view from the front of the pool, or instantiates the prefab when the pool
	/// is empty. It then binds the callbacks and data and registers the view in the list and the
	/// material map.
	/// </summary>
	public void AddMaterialItem(BagController.BagMaterialItem item)
	{
		BagMaterialItemView itemView;
		if (_freeMaterialItems.Count > 0)
		{
			itemView = _freeMaterialItems[0];
			itemView.gameObject.SetActive(true);
			_freeMaterialItems.RemoveAt(0);
		}
		else
		{
			itemView = (Instantiate(PrefabMaterialItem) as GameObject).GetComponent<BagMaterialItemView>();
		}
		
		itemView.delegateOnSizeUpdate += OnSizeUpdate;
		itemView.SetClickEvent(() => {
			ClickItem(itemView);
		});
		
		// The callback reads item.count after the sale. When the count has reached zero, the view
		// is removed from the list and the map.
		itemView.SetSellEvent(()=>{
				BagController.SellItem(item, () => {
				itemView.materialCount = item.count;
				if (item.count == 0)
				{
					RemoveItem(BagItemType.Component, item.id, itemView);
				}
			});
		});
		
		// Gold and Dollor map to their own award types. Any other sell currency shows IllegalCoin.
		if(BagController.sellMatCurrencyType ==  PurchaseType.Gold)
			itemView.SetSellGet( AwardType.Gold,item.sellPrice);
		else if(BagController.sellMatCurrencyType == PurchaseType.Dollor)
			itemView.SetSellGet(AwardType.Dollor,item.sellPrice);
		else
			itemView.SetSellGet(AwardType.IllegalCoin,item.sellPrice);
		
		itemView.materialDes = item.des;
		itemView.materialCount = item.count;
		itemView.materialName = item.name;
		itemView.materialIcon = MaterialsController.LoadImage(item.id);
		itemView.materialLevel = item.level;
		// The sixth attribute value is always passed as 0.
		itemView.SetAttributeChange(item.displayTopSpeedPercent,item.displayWeightPercent,item.displayGearboxPercent,
			item.displayGripPercent,item.displayTorguePercent,0);
		LayoutItemForAdd(BagItemType.Component, item.id, itemView);
	}
	
	/// <summary>
	/// Works like AddMaterialItem, but for chests, with an open action instead of a sell action.
	/// </summary>
	public void AddChestItem(BagController.BagChestItem item)
	{
		BagChestItemView itemView;
		if (_freeChestItems.Count > 0)
		{
			itemView = _freeChestItems[0];
			itemView.gameObject.SetActive(true);
			_freeChestItems.RemoveAt(0);
		}
		else
		{
			itemView = (Instantiate(PrefabChestItem) as GameObject).GetComponent<BagChestItemView>();
		}
		
		itemView.delegateOnSizeUpdate += OnSizeUpdate;
		itemView.SetClickEvent(() => {
			ClickItem(itemView);
		});
		
		itemView.SetOpenEvent(()=>{
			// Opening is skipped whenever CheckCapacity returns true.
			if(BagController.CheckCapacity(false, null) == true)return;
			ChestController.Open(item);
		});
		
		itemView.SetOpenBonus(true, true, true);
		// The three bonus boxes depend on the chest type. Non-Diamond chests show Quest, Gold and
		// Dollar. Diamond chests show ConstantPackage, RandomPackage and Quest.
		if (item.type != ChestType.Diamond)
		{
			for (int i = 0; i < 3; ++i)
			{
				int index = i;
				ChestQuestBoxView view = itemView.GetChestQuestBox(index);
				if (index == 0)
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Quest;
				else if (index == 1)
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Gold;
				else
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Dollar;
			}
		}
		else
		{
			for (int i = 0; i < 3; ++i)
			{
				int index = i;
				ChestQuestBoxView view = itemView.GetChestQuestBox(index);
				if (index == 0)
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.ConstantPackage;
				else if (index == 1)
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.RandomPackage;
				else
					view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Quest;
			}
		}
		
		itemView.chestDes = item.des;
		itemView.chestCount = item.count;
		itemView.chestName = item.name;
		itemView.chestType = item.type;
		itemView.chestLevel = item.level;
		LayoutItemForAdd(BagItemType.Chest, item.id, itemView);
	}
	
	/// <summary>
	/// Part packs share the package pool and view type with random packs, and their own map keeps
	/// ids separate. All three bonus boxes are set to Quest.
	/// </summary>
	public void AddPartPackItem(BagController.BagPartPackItem item)
	{
		BagPackageItemView itemView;
		if (_freePackageItems.Count > 0)
		{
			itemView = _freePackageItems[0];
			itemView.gameObject.SetActive(true);
			_freePackageItems.RemoveAt(0);
		}
		else
		{
			itemView = (Instantiate(PrefabPackageItem) as GameObject).GetComponent<BagPackageItemView>();
		}
		
		itemView.delegateOnSizeUpdate += OnSizeUpdate;
		itemView.SetClickEvent(() => {
			ClickItem(itemView);
		});
		
		itemView.SetOpenEvent(()=>{
			if(BagController.CheckCapacity(false, null) == true)return;
			BagPackageController.OpenPartPack(item);
		});
		
		itemView.SetOpenBonus(true, true, true);
		
		for (int i = 0; i < 3; ++i)
		{
			int index = i;
			ChestQuestBoxView view = itemView.GetChestQuestBox(index);
			view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Quest;
		}
		
		itemView.packageDes = item.des;
		itemView.packageCount = item.count;
		itemView.packageName = item.name;
		itemView.packageType = item.type;
		itemView.packageLevel = item.level;
		LayoutItemForAdd(BagItemType.PartPack, item.id, itemView);
	}
	
	/// <summary>
	/// Same flow as AddPartPackItem, but opening goes through OpenRandomPack and the view is
	/// registered in the random-pack map.
	/// </summary>
	public void AddRandomPackItem(BagController.BagRandomPackItem item)
	{
		BagPackageItemView itemView;
		if (_freePackageItems.Count > 0)
		{
			itemView = _freePackageItems[0];
			itemView.gameObject.SetActive(true);
			_freePackageItems.RemoveAt(0);
		}
		else
		{
			itemView = (Instantiate(PrefabPackageItem) as GameObject).GetComponent<BagPackageItemView>();
		}
		
		itemView.delegateOnSizeUpdate += OnSizeUpdate;
		itemView.SetClickEvent(() => {
			ClickItem(itemView);
		});
		
		itemView.SetOpenEvent(()=>{
			if(BagController.CheckCapacity(false, null) == true)return;
			BagPackageController.OpenRandomPack(item);
		});
		
		itemView.SetOpenBonus(true, true, true);
		
		for (int i = 0; i < 3; ++i)
		{
			int index = i;
			ChestQuestBoxView view = itemView.GetChestQuestBox(index);
			view.bonusType = ChestQuestBoxView.ChestQuestBonusType.Quest;
		}
		
		itemView.packageDes = item.des;
		itemView.packageCount = item.count;
		itemView.packageName = item.name;
		itemView.packageType = item.type;
		itemView.packageLevel = item.level;
		LayoutItemForAdd(BagItemType.RandomPack, item.id, itemView);
	}
	
	/// <summary>
	/// Any item whose size changes relays the event here, and the whole list is laid out again. The
	/// size value is ignored.
	/// </summary>
	void OnSizeUpdate(float size)
	{
		_list.list.Layout();
	}
	
	/// <summary>
	/// Parents the view under the list at z 9, adds it to the container and records it in the map
	/// for its kind. A type outside these four is added to the list but not to any map.
	/// </summary>
	void LayoutItemForAdd(BagItemType type, long id, UIContainerItem item)
	{
		item.transform.parent = _list.transform;
		item.transform.localPosition = new Vector3(0.0f, 0.0f, 9.0f);
		_list.container.AddItem(item);
		if (type == BagItemType.Chest)
		{
			_chestItemMap.Add(id, item);
		}
		else if (type == BagItemType.Component)
		{
			_materialItemMap.Add(id, item);
		}
		else if (type == BagItemType.PartPack)
		{
			_partPackItemMap.Add(id, item);
		}
		else if (type == BagItemType.RandomPack)
		{
			_randomPackItemMap.Add(id, item);
		}
	}
	
	/// <summary>
	/// Clears the selection first if this item holds it. Without that, _selectedItem could point at
	/// a view that has gone back to a pool.
	/// </summary>
	public void RemoveItem(BagItemType type, long id, UIContainerItem item)
	{
		if (_selectedItem == item)
			_selectedItem = null;
		
		_list.container.RemoveItem(item);
		if (type == BagItemType.Chest)
		{
			_chestItemMap.Remove(id);
		}
		else if (type == BagItemType.Component)
		{
			_materialItemMap.Remove(id);
		}
		else if (type == BagItemType.PartPack)
		{
			_partPackItemMap.Remove(id);
		}
		else if (type == BagItemType.RandomPack)
		{
			_randomPackItemMap.Remove(id);
		}
	}
	
	/// <summary>
	/// Clears the list and all four maps together, so the next rebuild can use Dictionary.Add
	/// without hitting existing ids.
	/// </summary>
	public void RemoveAll()
	{
		_selectedItem = null;
		_list.container.RemoveAll();
		_materialItemMap.Clear();
		_chestItemMap.Clear();
		_partPackItemMap.Clear();
		_randomPackItemMap.Clear();
	}
	
	/// <summary>
	/// Resets the panel parts to the hidden pose and then tweens them into view. It fades the mask
	/// to alpha 0.922 and selects tab 0 and color tab 0.
	/// </summary>
	public void Show()
	{
		_listBar.gameObject.SetActive(true);
		_listBar.transform.localPosition = new Vector3(600.0f + 220.0f ,0.0f, 0.0f);
		_titleBar.transform.localPosition = new Vector3(0.0f, -20.0f, -30.0f);
		_leftTabBar.transform.localPosition = new Vector3(-560.0f, -245.0f, -20.0f);
		_tabBar.transform.localPosition = new Vector3(0.0f, -50.0f, -40.0f);
		
		gameObject.SetActive(true);
		// Stops tweens on the panel object, including a running Hide fade, whose completion would
		// otherwise deactivate the panel after it has been shown.
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0.922f,
			"time", _aniTime, "onupdate", "OnMaskUpdate"));
		// Touch clip bounds are updated only after the list has finished sliding into place.
		iTween.MoveTo(_listBar, iTween.Hash("position", new Vector3(0.0f, 0.0f ,0.0f),
			"islocal", true, "time", _aniTime, "oncomplete", "OnShowComplete", "oncompletetarget", gameObject));
		iTween.MoveTo(_titleBar, iTween.Hash("position", new Vector3(0.0f, -88.0f , -30.0f),
			"islocal", true, "time", _aniTime));
		iTween.MoveTo(_leftTabBar, iTween.Hash("position", new Vector3(-388.0f, -245.0f , -20.0f),
			"islocal", true, "time", _aniTime));
		iTween.MoveTo(_tabBar, iTween.Hash("position", new Vector3(0.0f, 27.5f , -40.0f),
			"islocal", true, "time", _aniTime));
		
		SelectTab(0);
		SelectColorTab(0);
	}
	
	/// <summary>
	/// StopAllCoroutines cancels a rebuild still in progress before a new one starts. The new pass
	/// begins with RemoveAll, so items from the cancelled pass are cleared.
	/// </summary>
	void UpdateContent()
	{		
		SetCapacity(BagController.totalCount, BagController.capacity);
		StopAllCoroutines();
		StartCoroutine(RoutineContentUpdate());
	}
	
	IEnumerator RoutineContentUpdate()
	{
		RemoveAll();
		
		List<BagController.BagMaterialItem> materialItems = null;
		List<BagController.BagChestItem> chestItems = null;
		List<BagController.BagPartPackItem> partPackItems = null;
		List<BagController.BagRandomPackItem> randomPackItems = null;
		
		int level = BagController.selectedLevel;
		
		// The All tab gets every item kind with level -1. Each part tab gets materials of its
		// assembly at the selected level. The Chest tab gets chests and both pack kinds. Any other
		// tab leaves all lists null, so the list stays empty.
		switch (BagController.selectedTab)
		{
		case BagController.BagTabType.All:
			materialItems = BagController.FilterMaterials(-1);
			chestItems = BagController.FilterChests(-1);
			partPackItems = BagController.FilterPartPacks(-1);
			randomPackItems = BagController.FilterRandomPacks(-1);
			break;
		case BagController.BagTabType.Body:
			materialItems = BagController.FilterMaterials(CarAssembly.Body, level);
			break;
		case BagController.BagTabType.Engine:
			materialItems = BagController.FilterMaterials(CarAssembly.Engine, level);
			break;
		case BagController.BagTabType.GearBox:
			materialItems = BagController.FilterMaterials(CarAssembly.GearBox, level);
			break;
		case BagController.BagTabType.Intake:
			materialItems = BagController.FilterMaterials(CarAssembly.Intake, level);
			break;
		case BagController.BagTabType.Nitro:
			materialItems = BagController.FilterMaterials(CarAssembly.Nitro, level);
			break;
		case BagController.BagTabType.Tires:
			materialItems = BagController.FilterMaterials(CarAssembly.Tires, level);
			break;
		case BagController.BagTabType.Turbo:
			materialItems = BagController.FilterMaterials(CarAssembly.Turbo, level);
			break;
		case BagController.BagTabType.Chest:
			chestItems = BagController.FilterChests(-1);
			partPackItems = BagController.FilterPartPacks(-1);
			randomPackItems = BagController.FilterRandomPacks(-1);
			break;
		}
		
		if (materialItems != null)
		{
			int idx = 0;
			foreach (BagController.BagMaterialItem item in materialItems)
			{
				AddMaterialItem(item);
				
				// This test is true on every item because idx is reset to 0 each time, so
				// materials are added one per frame.
				if (idx++ == 0)
				{
					idx = 0;
					yield return 0;
				}
			}
		}
		
		if (chestItems != null)
		{
			int idx = 0;
			foreach (BagController.BagChestItem item in chestItems)
			{
				AddChestItem(item);
				// idx++ returns 4 on the fifth item, so chests are added five per frame. For
				// example, 12 chests take three frames: 5, 5 and 2.
				if (idx++ == 4)
				{
					idx = 0;
					yield return 0;
				}
			}
		}
		
		if (partPackItems != null)
		{
			int idx = 0;
			foreach (BagController.BagPartPackItem item in partPackItems)
			{
				AddPartPackItem(item);
				if (idx++ == 4)
				{
					idx = 0;
					yield return 0;
				}
			}
		}
		
		if (randomPackItems != null)
		{
			int idx = 0;
			foreach (BagController.BagRandomPackItem item in randomPackItems)
			{
				AddRandomPackItem(item);
				if (idx++ == 4)
				{
					idx = 0;
					yield return 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Called by the list bar's show tween when it completes.
	/// </summary>
	void OnShowComplete()
	{
		UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// Keeps the mask's dark grey and changes only its alpha.
	/// </summary>
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(.10980392f, .10980392f, .10980392f, alpha);
	}
	
	/// <summary>
	/// Deactivates the list bar at once, then fades the mask to 0 and slides the bars back to their
	/// Show start positions. OnHideComplete deactivates the whole panel when the fade ends.
	/// </summary>
	public void Hide()
	{
		_listBar.gameObject.SetActive(false);
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0,
			"time", _aniTime, "onupdate", "OnMaskUpdate", "oncomplete", "OnHideComplete"));
		iTween.MoveTo(_listBar, iTween.Hash("position", new Vector3(600.0f + 220.0f, 0.0f ,0.0f),
			"islocal", true, "time", _aniTime));
		iTween.MoveTo(_titleBar, iTween.Hash("position", new Vector3(0.0f, -20.0f , -30.0f),
			"islocal", true, "time", _aniTime));
		iTween.MoveTo(_leftTabBar, iTween.Hash("position", new Vector3(-560.0f, -245.0f , -20.0f),
			"islocal", true, "time", _aniTime));
		iTween.MoveTo(_tabBar, iTween.Hash("position", new Vector3(0.0f, -50.0f , -40.0f),
			"islocal", true, "time", _aniTime));
	}
	
	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	void UpdateChildrensTouchClipBounds()
	{
		_list.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// The wrapped action may be null, in which case a click does nothing. Awake binds this button
	/// to opening the bag expansion.
	/// </summary>
	public void SetCapacityExpendEvent(System.Action action)
	{
		_capacityExpendBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)action();
		});
	}
}
