/*
 * Keeps a client copy of the bag in four dictionaries keyed by composite id, one per item kind,
 * where each entry is created on demand by its Get helper so changes to an unknown id just work.
 * Fill replaces everything from the bag check reply; the Change methods adjust one entry, raise
 * that kind's event, drop entries at zero or below and then raise onBagInfoUpdate. Level, capacity
 * and prices are written together by ApplyBagInfo, from the init data and from each expansion
 * reply. Sales take their balances from the server's reply, and the panel is built once and
 * reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The player's bag: car materials, chests and parts packs, each kept with its count by composite
/// id. The bag response fills it; awards, sales and openings change the counts and raise the
/// count events the bag panel listens to. The bag's level, capacity and prices come with the init
/// data and with each expansion.
/// </summary>
public class BagController
{
	/// <summary>
	/// The bag panel's tabs, in tab order.
	/// </summary>
	public enum BagTabType
	{
		All,
		Chest,
		Body,
		Engine,
		Turbo,
		Intake,
		Nitro,
		GearBox,
		Tires,
	}

	/// <summary>
	/// Level, stats and price are read each time; the price reads the current sell table, so a new
	/// table from an expansion shows at once.
	/// </summary>
	public class BagMaterialItem
	{
		public long id;
		public int count;
		public MaterialDataCollection.MaterialMeta meta;

		public int level { get { return meta.level; } }
		public string name { get { return MaterialsController.GetMaterialName(meta); } }
		public string des { get { return StringConfig.GetString("MaterialDes" + meta.typeID); } }
		public int sellPrice { get { return GetSellMatPrice(meta.level); } }
		public float displayTopSpeedPercent { get { return meta.topspeed; } }
		public float displayWeightPercent { get { return meta.weight; } }
		public float displayGearboxPercent { get { return meta.gearbox; } }
		public float displayGripPercent { get { return meta.grip; } }
		public float displayTorguePercent { get { return meta.torgue; } }
	}

	/// <summary>
	/// Type, level and name are all read out of the id by BagUtil; the description key joins the
	/// enum's name to its prefix.
	/// </summary>
	public class BagChestItem
	{
		public long id;
		public int count;

		public ChestType type { get { return BagUtil.GetChestType(id); } }
		public int level { get { return BagUtil.GetChestLevel(id); } }
		public string name { get { return BagUtil.GetChestName(id); } }
		public string des { get { return StringConfig.GetString("ChestDes" + type); } }
	}

	public class BagPartPackItem
	{
		public long id;
		public int count;

		public BlackShopPackageType type { get { return BagUtil.GetPartPackType(id); } }
		public int level { get { return BagUtil.GetPartPackLevel(id); } }
		public string name { get { return BagUtil.GetPartPackName(id); } }
		public string des { get { return StringConfig.GetString("PartPackDes" + type); } }
	}

	public class BagRandomPackItem
	{
		public long id;
		public int count;

		public BlackShopPackageType type { get { return BagUtil.GetRandomPackType(id); } }
		public int level { get { return BagUtil.GetRandomPackLevel(id); } }
		public string name { get { return BagUtil.GetRandomPackName(id); } }
		public string des { get { return StringConfig.GetString("RandomPackDes" + type); } }
	}

	/// <summary>
	/// Raised on every set, even when the value does not change.
	/// </summary>
	public static event Action<BagTabType> onTabSelected;
	public static event Action<int> onLevelSelected;
	public static event Action<BagMaterialItem> onMaterialCountChanged;
	public static event Action<BagChestItem> onChestCountChanged;
	public static event Action<BagPartPackItem> onPartPackCountChanged;
	public static event Action<BagRandomPackItem> onRandomPackCountChanged;
	/// <summary>
	/// The count or the capacity changed.
	/// </summary>
	public static event Action onBagInfoUpdate;

	/// <summary>
	/// Fill puts each id in the dictionary of its item kind; the Change methods trust the caller to
	/// pick the right one.
	/// </summary>
	private static Dictionary<long, BagMaterialItem> _materials = new Dictionary<long, BagMaterialItem>();
	private static Dictionary<long, BagChestItem> _chests = new Dictionary<long, BagChestItem>();
	private static Dictionary<long, BagPartPackItem> _partPacks = new Dictionary<long, BagPartPackItem>();
	private static Dictionary<long, BagRandomPackItem> _randomPacks = new Dictionary<long, BagRandomPackItem>();

	private static int _level;
	private static int _capacity;
	private static int _nextCapacity;
	private static PurchaseType _expandPurchaseType;
	private static int _expandCost;
	private static PurchaseType _sellMatCurrencyType;
	/// <summary>
	/// Indexed by material level; an absent table becomes empty so every price reads 0.
	/// </summary>
	private static List<int> _sellMatPrice = new List<int>();

	private static BagTabType _selectedTab;
	private static int _selectedLevel = -1;
	/// <summary>
	/// Built by the first LoadBagPanel and kept, only hidden afterwards.
	/// </summary>
	private static BagPanelView _panel;

	#region setup

	public static void Setup(ResponseInit initData)
	{
		ApplyBagInfo(initData.BagInit);
	}

	private static void ApplyBagInfo(BagInit info)
	{
		// All bag settings are overwritten together, then listeners are told once.
		_level = info.Level;
		_capacity = info.Capacity;
		_nextCapacity = info.NextCapacity;
		_expandPurchaseType = info.ExpandPurchaseType;
		_expandCost = info.ExpandCost;
		_sellMatCurrencyType = info.SellMatPurchaseType;
		_sellMatPrice = info.SellMatPrice ?? new List<int>();
		NotifyBagInfoUpdate();
	}

	public static void RequestBag()
	{
		// The reply replaces the content; no per-item count events are raised, only
		// onBagInfoUpdate.
		DRNetwork.RequestBagCheck(rsp =>
		{
			Fill(rsp.Items);
		});
	}

	/// <summary>
	/// Replaces the whole content; entries of one id add up.
	/// </summary>
	private static void Fill(List<BagItem> items)
	{
		_materials.Clear();
		_chests.Clear();
		_partPacks.Clear();
		_randomPacks.Clear();
		// A null list leaves the bag empty.
		if (items != null)
		{
			foreach (BagItem item in items)
			{
				// Item types other than these four are skipped.
				switch (item.ItemType)
				{
					case BagItemType.Component:
						// Adding rather than setting merges repeated ids: entries of 2 and 3 for
						// one id make 5.
						GetMaterial(item.CompositeId).count += item.Count;
						break;
					case BagItemType.Chest:
						GetChest(item.CompositeId).count += item.Count;
						break;
					case BagItemType.PartPack:
						GetPartPack(item.CompositeId).count += item.Count;
						break;
					case BagItemType.RandomPack:
						GetRandomPack(item.CompositeId).count += item.Count;
						break;
				}
			}
		}
		NotifyBagInfoUpdate();
	}

	#endregion

	#region state

	public static int capacity
	{
		get { return _capacity; }
	}

	/// <summary>
	/// Every piece counts, so a stack of three takes three places.
	/// </summary>
	public static int totalCount
	{
		get
		{
			// Sums counts, not entries: three of one material and one chest make 4 against the
			// capacity.
			int total = 0;
			foreach (BagMaterialItem item in _materials.Values) total += item.count;
			foreach (BagChestItem item in _chests.Values) total += item.count;
			foreach (BagPartPackItem item in _partPacks.Values) total += item.count;
			foreach (BagRandomPackItem item in _randomPacks.Values) total += item.count;
			return total;
		}
	}

	public static PurchaseType sellMatCurrencyType
	{
		get { return _sellMatCurrencyType; }
	}

	/// <summary>
	/// Price of selling one material of this level; 0 past the table.
	/// </summary>
	public static int GetSellMatPrice(int level)
	{
		// With a table of 5 prices, levels 0 to 4 have a price and level 5 or -1 gives 0.
		return level >= 0 && level < _sellMatPrice.Count ? _sellMatPrice[level] : 0;
	}

	public static bool HasMaterial(MaterialDataCollection.MaterialMeta meta)
	{
		BagMaterialItem item;
		// An entry can exist at zero or below only briefly inside the Change methods, so the count
		// check still guards it.
		return _materials.TryGetValue(meta.id, out item) && item.count > 0;
	}

	public static BagTabType selectedTab
	{
		get { return _selectedTab; }
		set
		{
			_selectedTab = value;
			if (onTabSelected != null) onTabSelected(value);
		}
	}

	/// <summary>
	/// -1 for all levels.
	/// </summary>
	public static int selectedLevel
	{
		get { return _selectedLevel; }
		set
		{
			_selectedLevel = value;
			if (onLevelSelected != null) onLevelSelected(value);
		}
	}

	#endregion

	#region filters

	/// <summary>
	/// Materials of every assembly; level -1 for all levels. Highest level first, then by id.
	/// </summary>
	public static List<BagMaterialItem> FilterMaterials(int level)
	{
		List<BagMaterialItem> list = new List<BagMaterialItem>();
		foreach (BagMaterialItem item in _materials.Values)
		{
			// A negative level keeps every item.
			if (level < 0 || item.level == level) list.Add(item);
		}
		// Highest level first, ties by ascending id: levels 3, 1, 3 with ids 9, 2, 4 sort to
		// (3,4), (3,9), (1,2).
		list.Sort((a, b) => a.level != b.level ? b.level - a.level : a.id.CompareTo(b.id));
		return list;
	}

	public static List<BagMaterialItem> FilterMaterials(CarAssembly assembly, int level)
	{
		List<BagMaterialItem> list = FilterMaterials(level);
		// Runs after the level filter and sort, so the remaining items keep that order.
		list.RemoveAll(item => MaterialsController.IndexOfAssembly((CarComponent)item.meta.typeID) != assembly);
		return list;
	}

	public static List<BagChestItem> FilterChests(int level)
	{
		List<BagChestItem> list = new List<BagChestItem>();
		foreach (BagChestItem item in _chests.Values)
		{
			if (level < 0 || item.level == level) list.Add(item);
		}
		list.Sort((a, b) => a.level != b.level ? b.level - a.level : a.id.CompareTo(b.id));
		return list;
	}

	public static List<BagPartPackItem> FilterPartPacks(int level)
	{
		List<BagPartPackItem> list = new List<BagPartPackItem>();
		foreach (BagPartPackItem item in _partPacks.Values)
		{
			if (level < 0 || item.level == level) list.Add(item);
		}
		list.Sort((a, b) => a.level != b.level ? b.level - a.level : a.id.CompareTo(b.id));
		return list;
	}

	public static List<BagRandomPackItem> FilterRandomPacks(int level)
	{
		List<BagRandomPackItem> list = new List<BagRandomPackItem>();
		foreach (BagRandomPackItem item in _randomPacks.Values)
		{
			if (level < 0 || item.level == level) list.Add(item);
		}
		list.Sort((a, b) => a.level != b.level ? b.level - a.level : a.id.CompareTo(b.id));
		return list;
	}

	#endregion

	#region counts

	private static BagMaterialItem GetMaterial(long id)
	{
		BagMaterialItem item;
		if (!_materials.TryGetValue(id, out item))
		{
			// The meta is looked up once, when the id first enters the bag.
			item = new BagMaterialItem { id = id, meta = MaterialsController.FindMaterialMeta(id) };
			_materials.Add(id, item);
		}
		return item;
	}

	private static BagChestItem GetChest(long id)
	{
		BagChestItem item;
		if (!_chests.TryGetValue(id, out item))
		{
			item = new BagChestItem { id = id };
			_chests.Add(id, item);
		}
		return item;
	}

	private static BagPartPackItem GetPartPack(long id)
	{
		BagPartPackItem item;
		if (!_partPacks.TryGetValue(id, out item))
		{
			item = new BagPartPackItem { id = id };
			_partPacks.Add(id, item);
		}
		return item;
	}

	private static BagRandomPackItem GetRandomPack(long id)
	{
		BagRandomPackItem item;
		if (!_randomPacks.TryGetValue(id, out item))
		{
			item = new BagRandomPackItem { id = id };
			_randomPacks.Add(id, item);
		}
		return item;
	}

	/// <summary>
	/// Adds delta (negative takes away). Listeners see the new count; an item at 0 or below
	/// then leaves the bag.
	/// </summary>
	public static void ChangeMaterialItemCount(long id, int delta)
	{
		BagMaterialItem item = GetMaterial(id);
		// With count 2 and delta -3 the count becomes -1; listeners see -1 and the entry is then
		// removed.
		item.count += delta;
		if (onMaterialCountChanged != null) onMaterialCountChanged(item);
		// Removed after the event so listeners still receive the final item.
		if (item.count <= 0) _materials.Remove(id);
		NotifyBagInfoUpdate();
	}

	public static BagChestItem ChangeChestItemCount(long id, int delta)
	{
		BagChestItem item = GetChest(id);
		item.count += delta;
		if (onChestCountChanged != null) onChestCountChanged(item);
		if (item.count <= 0) _chests.Remove(id);
		NotifyBagInfoUpdate();
		// The item is returned even when removed, so the caller can read its final count.
		return item;
	}

	public static void ChangePartPackItemCount(long id, int delta)
	{
		BagPartPackItem item = GetPartPack(id);
		item.count += delta;
		if (onPartPackCountChanged != null) onPartPackCountChanged(item);
		if (item.count <= 0) _partPacks.Remove(id);
		NotifyBagInfoUpdate();
	}

	public static void ChangeRandomPackItemCount(long id, int delta)
	{
		BagRandomPackItem item = GetRandomPack(id);
		item.count += delta;
		if (onRandomPackCountChanged != null) onRandomPackCountChanged(item);
		if (item.count <= 0) _randomPacks.Remove(id);
		NotifyBagInfoUpdate();
	}

	private static void NotifyBagInfoUpdate()
	{
		if (onBagInfoUpdate != null) onBagInfoUpdate();
	}

	#endregion

	#region actions

	/// <summary>
	/// Sells one piece. The caller's view follows item.count in onDone, so no count event is
	/// raised.
	/// </summary>
	public static void SellItem(BagMaterialItem item, Action onDone)
	{
		// The networking overlay stays up until the reply arrives.
		DialogManager.ShowNetworking();
		DRNetwork.RequestBagSellItem(item.id, 1, rsp =>
		{
			DialogManager.HideNetworking();
			// Balances are taken from the server's reply rather than worked out locally from the
			// price.
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			UserProfile.blackCoin = rsp.CurrentIllegalCoin;
			// Decrements the very object the caller's view holds, which is how the view sees the
			// new count.
			item.count--;
			if (item.count <= 0) _materials.Remove(item.id);
			NotifyBagInfoUpdate();
			if (onDone != null) onDone();
		});
	}

	/// <summary>
	/// Throws away an award that found no room; it never entered the bag here.
	/// </summary>
	public static void DropItem(long id, int count, Action onDone)
	{
		DialogManager.ShowNetworking();
		// Uses the sell request with the full count; the bag itself is left untouched.
		DRNetwork.RequestBagSellItem(id, count, rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			UserProfile.blackCoin = rsp.CurrentIllegalCoin;
			if (onDone != null) onDone();
		});
	}

	/// <summary>
	/// True when the bag is full; the expansion offer is then shown, with an abandon button that
	/// runs onAbandon when canAbandon.
	/// </summary>
	public static bool CheckCapacity(bool canAbandon, Action onAbandon)
	{
		// Full once the piece count reaches capacity: with capacity 20, 20 pieces already count as
		// full and the offer is shown.
		if (totalCount < _capacity)
		{
			return false;
		}
		ShowBagExpand(canAbandon, onAbandon);
		return true;
	}

	public static void ShowBagExpand(bool showAbandonBtn, Action onAbandon)
	{
		BagExpandDialog dialog = DialogManager.LoadDialog<BagExpandDialog>();
		BagExpandDialogSetting setting = new BagExpandDialogSetting();
		// The next level is shown as the current one plus one; the next capacity comes from the
		// server.
		setting.fromLevel = _level;
		setting.toLevel = _level + 1;
		setting.fromCapacity = _capacity;
		setting.toCapacity = _nextCapacity;
		setting.purchaseType = _expandPurchaseType;
		setting.purchaseValue = _expandCost;
		setting.showAbandonBtn = showAbandonBtn;
		setting.onAbandon = onAbandon;
		// Buying goes through Expand, which checks the balance before any request.
		setting.onBuy = Expand;
		dialog.Setup(setting);
		dialog.Show();
	}

	private static void Expand()
	{
		// Any purchase type other than gold is checked against dollars.
		int balance = _expandPurchaseType == PurchaseType.Gold ? UserProfile.gold : UserProfile.dollor;
		if (balance < _expandCost)
		{
			// Not enough funds opens the shortage dialog and sends no request.
			DialogManager.ShowCurrencyNotEnoughDialog(_expandPurchaseType, _expandCost);
			return;
		}
		DialogManager.ShowNetworking();
		DRNetwork.RequestExtendBag(rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			// The reply's bag settings replace the old ones and raise onBagInfoUpdate, so the
			// panel shows the new capacity.
			ApplyBagInfo(rsp.BagInit);
		});
	}

	public static void LoadBagPanel()
	{
		if (_panel == null)
		{
			// Instantiated only the first time; later calls just show the kept panel.
			GameObject obj = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Bag/BagPanel", false, false)) as GameObject;
			_panel = obj.GetComponent<BagPanelView>();
		}
		_panel.Show();
	}

	public static void UnloadBagPanel()
	{
		if (_panel != null)
		{
			// Hidden, not destroyed, so the next LoadBagPanel reuses it.
			_panel.Hide();
		}
	}

	#endregion
}
