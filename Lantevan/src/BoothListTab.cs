/*
 * Builds one tab of a booth car list: Initialize creates an item for each buyable car in the
 * collection picked by index, pads the row to seven slots with empty items, and shows the info
 * badge if any car is on sale or new. Select and UnSelect restyle the tab and show or hide its
 * list, using the _index stored by Initialize, so Initialize must run first. The highlighted item
 * is held in a static field shared by every tab, so only one item across all tabs is highlighted
 * at a time.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(TouchableObject))]
public class BoothListTab : BaseMonoBehaviour
{

	[SerializeField]
	Sprite _info;

	[SerializeField]
	UILandscapeListDefalutController _list;
	
	public GameObject PrefabItem;

	public TextureRegion unselectedItemBG;
	public TextureRegion selectedItemBG;

	private static Sprite _selectedItem;

	public NativeTextSprite L;

    int _index;
    Action<CarDataObject> _delegateItemClick;

	/// <summary>
	/// index is cast to the collection enum and also sets the tab's x position and its label.
	/// </summary>
	public void Initialize(int index, Action<CarDataObject> itemClick = null)
	{
		_index = index;

        _list.hasBoundary = true;
		// Each time the list starts moving, this sends NotifyTouchUp with the delegate's argument
		// to every item in the container.
		_list.delegateOnMoveStart += (w) => {
			for(int i=0; i < _list.container.Count; ++i)
				_list.container[i].BroadcastMessage("NotifyTouchUp", w);
		};

		var carColl = GameConfig.Instance.CarCollection;
		var count = carColl.Count((CarDataCollection.Collection)index);
		var isSale = false;
		var isNew = false;
		var realCount = 0;
		for(int i=0; i < count; ++i) {
			var carData = carColl.FindByIndex((CarDataCollection.Collection)index, i);
			// Cars that cannot be bought get no item and do not advance realCount.
			if(carData.canBuy == false) {
				continue;
			}

			var isCarSale = DiscountController.HasCarSale((short)carData.id);
			var isCarNew = (PushClaimController.GetNewCarProclaim(carData.id) != null);
			// Passes realCount, the car's position among buyable cars, so a skipped
			// unbuyable car leaves no gap in the row before the later items.
			CreateItem(carData, realCount, isCarSale, isCarNew);
			
			// 하나라도 세일이면 탭에도 보이게 한다.
			if(isCarSale == true) {
				isSale = true;
			}
			
			if(isCarNew == true) {
				isNew = true;
			}
			realCount ++;
		}

		if(isSale == true || isNew == true) {
			this.hasInfo = true;
		} else {
			this.hasInfo = false;
		}

		// Pads the row to seven slots. For example, 4 buyable cars add empty items at positions 4,
		// 5 and 6, while 9 cars add none.
		if (realCount < 7) {
			for (int i = realCount; i < 7; ++i) {
				CreateItem(null, i);
			}
		}

		// The label is one-based: index 0 gives "T1".
		L.text = "T" + (index + 1);
        _delegateItemClick = itemClick;
		touchableObject.SetDownEvent(() => { return true; });
	}
	
	/// <summary>
	/// A null carData makes a placeholder item with no name, no badges, no logo and no touch
	/// handlers. The prefab must have Sale, New, Name, Logo and BG children.
	/// </summary>
	void CreateItem(CarDataObject carData, int index, bool isSale = false, bool isNew = false) 
	{
		var item = Instantiate(PrefabItem) as GameObject;
		var sale = item.transform.Find("Sale");
		var newFlag = item.transform.Find("New");
		var carName = string.Empty;
		if(carData != null) {
			carName = carData.shortName;
			newFlag.gameObject.SetActive(isNew);

			// New takes precedence over Sale, so an item shows at most one badge.
			if(isNew) {
				sale.gameObject.SetActive(false);
			} else {
				sale.gameObject.SetActive(isSale);
			}
		} else {
			sale.gameObject.SetActive(false);
			newFlag.gameObject.SetActive(false);
		}

		item.transform.Find("Name").GetComponent<NativeTextSprite>().SetTextWithLimitWidth(carName, 250f);
		var brandLogoView = item.transform.Find("Logo").GetComponent<BrandLogoView>();
		if(carData != null)
			brandLogoView.logoName = carData.logoName;

		item.transform.parent = _list.transform;
		// Slots are 123 units apart in x, and z drops 0.1 per slot. For example, index 2 gives
		// (246, 0, -1.2).
		item.transform.localPosition = new Vector3(123 * index, 0f, -1f - 0.1f * index);
		_list.container.AddItem(item.GetComponent<UIContainerItem>());

		var touchable = item.GetComponent<TouchableObject>();
		var bg = item.transform.Find("BG").GetComponent<Sprite>();
		this.touchableObject.rectangle.Size = new Vector2(138.6f, 86f);

		if(carData != null) {
			touchable.SetDownEvent(() => {
				item.GetComponent<BoothListItemView>().isDown = true;
				return false;
			});

			touchable.SetUpEvent(() => {
				item.GetComponent<BoothListItemView>().isDown = false;
			});
			
			// The callback runs first, then the highlight moves to this item, then the click sound
			// plays.
			touchable.SetClickEvent(() => {
				if(_delegateItemClick != null)
					_delegateItemClick(carData);
				SelectItem(index, bg);
				AudioController.PlayTabClick();
			});

			// The car the booth is already displaying is highlighted when its item is built.
			if(carData.id == BoothController.displayCarID) {
				SelectItem(index, bg);
			}
		}
	}

	/// <summary>
	/// Disabling a tab turns off touch and switches the tab sprite to a greyscale shader.
	/// </summary>
	public bool isEnable{
        get{
            return touchableObject.isTouchAble;
        }
		set{
            touchableObject.isTouchAble = value;
			if(value == true){
				sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }else{
				sprite.ChangeShaderTo("DragRacing/GreyScale");
			}
		}
	}

	void OnDestroy() {
		// The field is static, so clearing it stops a later SelectItem from resetting a sprite
		// that belonged to this destroyed tab.
		_selectedItem = null;
	}

	/// <summary>
	/// Sets the previously highlighted background back to the unselected region before highlighting
	/// the new one.
	/// </summary>
	void SelectItem(int index, Sprite item) {
		if(_selectedItem != null) {
			_selectedItem.SetImageRegion(unselectedItemBG);
		}
		_selectedItem = item;
		item.SetImageRegion(selectedItemBG);
	}

	public void Select()
	{
        sprite.SetImageRegion(BoothAssetManager.LoadImage("booth_tab1"));
		// For _index 2 this gives x = -126. The selected tab sits 3 units higher and further
		// forward in z than its unselected position.
		transform.localPosition = new Vector3(-372f + 123f * _index, 63, -4f);

		// The list is placed in world space 64 units below the tab and 3 units behind it.
		_list.transform.position = new Vector3(0, transform.position.y - 64, transform.position.z + 3);
		_list.gameObject.SetActive(true);

		L.transform.localPosition = new Vector3(0f, 15, -1);
		L.transform.localScale = new Vector3(1f, 1f, 1f);
		L.textMesh.isColorGradual = false;
		L.textMesh.Color = new Color( 129f/255f, 204f/255f, 228f/255f );

		_info.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		_info.transform.localPosition = new Vector3(53f, -6f, 1);
		UpdateChildrensTouchClipBounds();
	}
	
	public void UnSelect()
	{
        sprite.SetImageRegion(BoothAssetManager.LoadImage("booth_tab2"));
		// Unselected tabs step forward in z with index. Index 0 gives -3.5 and index 3 gives -3.2.
		transform.localPosition = new Vector3(-367f + 123f * _index, 60f, -3.5f + 0.1f * _index);
		
		_list.gameObject.SetActive(false);
        
		L.transform.localPosition = new Vector3(0, 9, -1);
		L.transform.localScale = new Vector3(0.6f, 0.72f, 1f);
		L.textMesh.isColorGradual = true;
		L.textMesh.gradientColorStart = new Color( 18f/255, 131f/255, 209f/255, 1f );
		L.textMesh.gradientColorEnd = new Color( 18f/255, 99f/255, 156f/255, 1f );
		L.textMesh.ApplyGradient();

		_info.transform.localScale = new Vector3(1f, 1f, 1f);
		_info.transform.localPosition = new Vector3(49f, -7f, -2);
	}

	public bool hasInfo {
		set {
			_info.gameObject.SetActive(value);
		}
	}

	public void UpdateChildrensTouchClipBounds()
	{
		_list.container.UpdateChildrensTouchClipBounds();
	}
}
