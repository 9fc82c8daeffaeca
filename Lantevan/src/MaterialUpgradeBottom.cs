/*
 * Builds a horizontal strip of seven car-part keys under the Items node, scrolls it by horizontal
 * drag, and highlights the key of the part the garage has selected. A key click goes to
 * GarageController.SelectAssembly, and Select, subscribed to delegateOnAssemblySelected, moves the
 * highlight. While enabled, material events refresh each key's material badge. Callers set the
 * cost, the upgrade handler and a Status that swaps the visible widgets, and Show and Hide slide
 * the panel with iTween.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;


// 零件强化主界面，负责装载零件，每个类的控制
public class MaterialUpgradeBottom : BaseMonoBehaviour {

	public enum Status
	{
		UpgardeMeet = 0,
		UnLockNeed,
		TopMeet,
		MeterialNeed
	}

	
	
	[SerializeField] GameObject PrefabSoftKey;
	/// <summary>
	/// One key per assembly, filled by CreateItem in Awake; selection, scrolling and badge refresh
	/// all iterate this map.
	/// </summary>
	Dictionary<CarAssembly, GarageSoftKey> _buttonMap = new Dictionary<CarAssembly, GarageSoftKey>();
	
	[SerializeField] GameObject _itemCells;
	[SerializeField] TouchableObject _touchObj;

	[SerializeField] AwardView _costView;
	
	[SerializeField] CommonButton _upgradeBtn;

	[SerializeField] CommonButton _assemblyUpgradeBtn;

	[SerializeField] GameObject _comp;

	[SerializeField] GameObject _topMeet;

	[SerializeField] NativeTextSprite _unLockNeedTxt;

	private Transform _lastItem;

	private Transform _firstItem;

	/// <summary>
	/// Returns whichever upgrade button the last status left visible: the normal one, or else the
	/// one that opens the Upgrade page.
	/// </summary>
	public GameObject upgradeButton
	{
		get
		{
			if (_upgradeBtn.gameObject.activeSelf)
			{
				return _upgradeBtn.gameObject;
			}
			else
			{
				return _assemblyUpgradeBtn.gameObject;
			}
		}
	}

	void Start()
	{
		// Awake has already created and parented the keys, so the last and first children of Items
		// act as the right and left scroll bounds.
		_lastItem = _itemCells.transform.GetChild(_itemCells.transform.childCount - 1);
		_firstItem = _itemCells.transform.GetChild(0);
	}

	/// <summary>
	/// Indexed by the index argument of CreateItem, so the order follows the calls in Awake, Body
	/// first and Tires last.
	/// </summary>
	string[] _label = new string[]{
		"LabelBody",
		"LabelEngine",
		"LabelTurbo",
		"LabelExhaust",	
		"LabelNitrous",
		"LabelGearbox",
		"LabelTires"
	};
	
	[SerializeField] TextureRegion _iconBody,_iconEngine,_iconTurbo,
								_iconIntake,_iconNitro,_iconGearBox,_iconTires;

	void Awake()
	{
		if(_itemCells == null)
		{
			_itemCells = transform.Find("Items").gameObject;
		}
		_touchObj = _itemCells.GetComponent<TouchableObject>();

		// slot is the slot counter and is post-incremented in the z term, so x is read
		// before the increment: Body sits at -365, Engine at -230, up to Tires at 445, with z
		// going -2, -1.9 and so on.
		int slot = 0;
		int padding = 135;
		int gap = -365;

		CreateItem(CarAssembly.Body,		_iconBody,0).transform.localPosition =		new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.Engine,		_iconEngine,1).transform.localPosition =	new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.Turbo,		_iconTurbo,2).transform.localPosition =		new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.Intake,		_iconIntake,3).transform.localPosition =	new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.Nitro,		_iconNitro,4).transform.localPosition =		new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.GearBox,		_iconGearBox,5).transform.localPosition =	new Vector3(gap + padding * slot,48,-2+0.1f*slot++);
		CreateItem(CarAssembly.Tires,		_iconTires,6).transform.localPosition =		new Vector3(gap + padding * slot,48,-2+0.1f*slot++);

		OperatorUtil.SetLayer(transform, LayerMask.NameToLayer("GameUI"));

		InitTouch();


		// This fallback button, shown only for UnLockNeed, opens the Upgrade page instead of
		// upgrading.
		_assemblyUpgradeBtn.touchableObject.SetClickEvent(()=>{
			GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
		});

		// Subscribed in Awake and removed in OnDestroy, so the highlight keeps following the
		// garage selection while the object is disabled.
		GarageController.delegateOnAssemblySelected += Select;
	}

	void OnDestroy()
	{
		GarageController.delegateOnAssemblySelected -= Select;
	}

	void OnEnable()
	{
		// Changes made while disabled are missed here; Show calls UpdateButtonStatus itself to
		// catch up.
		MaterialsController.onMaterialEquiped += OnMaterialEquiped;
		MaterialsController.onMaterialUnEquiped += OnMaterialUnEquiped;
		MaterialsController.onQualityLevelUpgrade += OnQualityLevelUp;
	}

	void OnDisable()
	{
		MaterialsController.onMaterialEquiped -= OnMaterialEquiped;
		MaterialsController.onMaterialUnEquiped -= OnMaterialUnEquiped;
		MaterialsController.onQualityLevelUpgrade -= OnQualityLevelUp;
	}

	void OnMaterialEquiped(CarComponent materialType)
	{
		UpdateButtonStatus();
	}

	void OnMaterialUnEquiped(CarComponent materialType)
	{
		UpdateButtonStatus();
	}
	
	void OnQualityLevelUp(CarAssembly assembly)
	{
		UpdateButtonStatus();
	}

	public void Select(CarAssembly assembly)
	{
		// One key ends up selected when the assembly is in the map; an assembly not in the map
		// unselects every key.
		foreach (CarAssembly carAssembly in _buttonMap.Keys)
		{
			if (carAssembly != assembly)
			{
				_buttonMap[carAssembly].UnSelect();
			}
			else
			{
				_buttonMap[carAssembly].Select();
			}
		}
	}

	void NotifyUpAll(TouchWrapper w)
	{
		foreach (GarageSoftKey each in _buttonMap.Values)
		{
			each.touchableObject.NotifyUp(w);
		}
	}

	// 绑定升级事件 - 可能是 升级 或者 打开更高级pannel 等等
	public void SetUpgradeEvent(System.Action onUpgrade){
		if(_upgradeBtn == null) _upgradeBtn = transform.Find("BtnArea/Trigger/Btn").GetComponent<CommonButton>();
		_upgradeBtn.touchableObject.SetClickEvent(()=>{
			// A null onUpgrade makes the click do nothing.
			if(onUpgrade != null)
				onUpgrade();
		});
	}
	
	// 零件未开启时设定开启需求文本
	public void SetUnlockNeedTxt(CarAssembly assembly,int level){
		// This local table shadows the field _label and is indexed by the assembly's integer
		// value, not by the slot order used in Awake.
		string[] _label = new string[]{
			"LabelEngine",
			"LabelTurbo",
			"LabelExhaust",	
			"LabelNitrous",
			"LabelTires",
			"LabelBody",
			"LabelGearbox"
		};
		_unLockNeedTxt.SetTextWithLimitWidth(string.Format(StringConfig.GetString("ComponentPartUpgradeLimited"),
		                                     StringConfig.GetString(_label[(int)assembly]),
		                                     level.ToString()),200);
	}

	void InitTouch()
	{
		_touchObj.SetDownEvent((TouchWrapper arg) =>
		{
			var downPosition = arg.downPosition;
			// _hit limits the move handler to drags that began on the strip; _moved makes
			// NotifyUpAll run only once per drag.
			_hit = true;
			_moved = false;
		});
		
		_touchObj.SetMoveEvent((TouchWrapper touch) =>
		{
			if (_hit)
			{
				var position = touch.position;
				// Drift is measured from the down point, so the keys get an up event once the
				// finger strays more than 5 units sideways.
				if (Mathf.Abs(position.x - touch.downPosition.x) > 5f && !_moved)
				{
					NotifyUpAll(touch);
					_moved = true;
				}
				// A rightward drag scrolls only while the first key is left of -38, a leftward one
				// only while the last key is right of 448.
				if (touch.deltaPosition.x > 0)
				{
					if (_firstItem.localPosition.x < -38)
						MoveChildren(touch.deltaPosition.x);
				}
				else if (touch.deltaPosition.x < 0)
				{
					if (_lastItem.localPosition.x > 448)
						MoveChildren(touch.deltaPosition.x);
				}
			}
		});

		_touchObj.SetUpEvent(() => _hit = false);
	}
	bool _hit;
	bool _moved;

	public void SetCostView(AwardType type, int value)
	{
		// Found by child path on first use when not assigned in the inspector; the status setter
		// does the same for its widgets.
		if (!_costView) _costView = transform.Find("CostView").GetComponent<AwardView>();
		
		_costView.awardType = type;
		_costView.awardValue = value;
	}
	
	// 滑动效果
	void MoveChildren(float dx)
	{
		// A step that would reach a bound is dropped, not shortened: with the first key at -50, a
		// dx of 20 gives -30, past -38, so dx becomes 0 and nothing moves.
		if ((dx > 0 && _firstItem.localPosition.x + dx >= -38) || (dx < 0 && _lastItem.localPosition.x + dx <= 448))
			dx = 0;

		foreach (GarageSoftKey each in _buttonMap.Values)
		{
            each.transform.localPosition += new Vector3(dx, 0f, 0f);
        }
	}
	

	GarageSoftKey CreateItem(CarAssembly assembly,TextureRegion icon,int index)
	{
		var item = ((GameObject)GameObject.Instantiate(PrefabSoftKey)).GetComponent<GarageSoftKey>();
		item.Initialize(icon);

		item.transform.parent = _itemCells.transform;		
		item.label = StringConfig.GetString(_label[index]);
		// The click does not highlight the key here; highlighting happens in Select.
		item.onClick += () => GarageController.SelectAssembly(assembly);

		// Dictionary.Add throws on a second key for the same assembly.
		_buttonMap.Add(assembly, item);
		return item;
	}

	void UpdateButtonStatus()
	{
		CarProfile displayCar = GarageController.displayCar;

		foreach (CarAssembly assembly in _buttonMap.Keys)
		{
			// The badge shows whether the bag holds a material for this part of the car on
			// display.
			bool carAssemblyCase = BagUtil.HasMaterialForCar(displayCar, assembly);
			_buttonMap[assembly].hasMaterialAdd = carAssemblyCase;
		}
	}

	public void Show(CarAssembly assembly=CarAssembly.Body)
	{
		gameObject.SetActive(true);
		// Slides to local y -240 over 0.5 s; Hide uses -348, both passed through
		// Camera2D.FitPosition.
		Vector3 target = Camera2D.instance.FitPosition(new Vector3(0.0f, -240.0f, -10.0f));
		iTween.MoveTo(gameObject,iTween.Hash("islocal", true, "position",target, "time", 0.5f));
		GarageController.SelectAssembly(assembly);
		UpdateButtonStatus();
	}

	public void Hide()
	{
		Vector3 target = Camera2D.instance.FitPosition(new Vector3(0.0f, -348.0f, -10.0f));
		// iTween calls OnHideComplete by name on this object when the tween ends, so the panel is
		// deactivated only after sliding out.
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", target, "time", 0.5f,"oncomplete","OnHideComplete"));
	}

	// 某些情况下下面的按钮整体显示或隐藏
	void OnHideComplete()
	{
		gameObject.SetActive(false);
	}

	//设置零件整块区域的状态
	public MaterialUpgradeBottom.Status status{

		set{

			// These lookups only fill fields still null; _assemblyUpgradeBtn and the two button
			// labels are not looked up and must be assigned in the inspector.
			if(_comp == null)_comp = transform.Find("BtnArea/Trigger/CostView/comp").gameObject;
			if(_topMeet == null)_topMeet = transform.Find("BtnArea/Trigger/CostView/topMeet").gameObject;
			if(_unLockNeedTxt == null)_unLockNeedTxt = transform.Find("BtnArea/Trigger/CostView/unLockNeed").GetComponent<NativeTextSprite>();
			if(_upgradeBtn == null) _upgradeBtn = transform.Find("BtnArea/Trigger/Btn").GetComponent<CommonButton>();

			switch(value){
			case Status.UpgardeMeet:
				_comp.SetActive(true);
				_topMeet.SetActive(false);
				_unLockNeedTxt.gameObject.SetActive(false);
				_assemblyUpgradeBtn.gameObject.SetActive(false);

				_upgradeBtn.gameObject.SetActive(true);
				_upgradeBtn.touchableObject.isTouchAble = true;
				// The default shader replaces the grey one unless the button currently uses the
				// colour-add shader.
				if(_upgradeBtn.sprite.shader.name != "JallaBex/UI/SpriteColorAdd")
					_upgradeBtn.BroadcastMessage("ChangeShaderTo","Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);
				_upgradeBtnTxt.gameObject.SetActive(true);
				_upgradeBtnTxtMax.gameObject.SetActive(false);
				break;
			
			case Status.UnLockNeed:
				_comp.SetActive(false);
				_topMeet.SetActive(false);
				_unLockNeedTxt.gameObject.SetActive(true);
				_assemblyUpgradeBtn.gameObject.SetActive(true);
				
				_upgradeBtn.gameObject.SetActive(false);
				_upgradeBtnTxt.gameObject.SetActive(true);
				_upgradeBtnTxtMax.gameObject.SetActive(false);
				break;

			case Status.TopMeet:
				
				_comp.SetActive(false);
				_topMeet.SetActive(true);
				_unLockNeedTxt.gameObject.SetActive(false);
				_assemblyUpgradeBtn.gameObject.SetActive(false);
				
				_upgradeBtn.gameObject.SetActive(true);
				// At top level the button stays visible but greyed and untouchable, and the max
				// label replaces the normal one.
				_upgradeBtn.touchableObject.isTouchAble = false;
				_upgradeBtn.BroadcastMessage("ChangeShaderTo","DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);
				_upgradeBtn.GetComponent<RectMesh>().Color = Color.white;
				
				
				_upgradeBtnTxt.gameObject.SetActive(false);
				_upgradeBtnTxtMax.gameObject.SetActive(true);
				break;

			case Status.MeterialNeed:

				// Unlike TopMeet, the cost and normal label stay shown, but the button is greyed
				// and untouchable.
				_comp.SetActive(true);
				_topMeet.SetActive(false);
				_unLockNeedTxt.gameObject.SetActive(false);
				_assemblyUpgradeBtn.gameObject.SetActive(false);
				
				_upgradeBtn.gameObject.SetActive(true);
				_upgradeBtn.touchableObject.isTouchAble = false;
				_upgradeBtn.BroadcastMessage("ChangeShaderTo","DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);
				_upgradeBtn.GetComponent<RectMesh>().Color = Color.white;
				_upgradeBtnTxt.gameObject.SetActive(true);
				_upgradeBtnTxtMax.gameObject.SetActive(false);
				break;


			}

		}
	}

	// 升级按钮文字标签 灰色->满级 |  亮色->可升级
		[SerializeField] NativeTextSprite _upgradeBtnTxt;
		[SerializeField] NativeTextSprite _upgradeBtnTxtMax;
}
