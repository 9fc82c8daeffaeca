/*
 * Shows a scrollable list of color swatches, marks the chosen one with a frame sprite, and reports
 * each pick through delegateOnItemSelected. Show activates the box, hides the frame and scales it
 * to zero, builds one DesignColorItemView per setting in list order, then tweens the box. When the
 * tween ends, OnShowEnd parents the frame to the swatch whose color equals
 * CustomizeOrderRecoder.newColor and scales the frame up. Hide tweens the box, then OnHideComplete
 * destroys the swatches and empties the list, so a later Show starts from nothing. Swatch i in
 * _itemList always pairs with setting i in _settingList, and Select and ConfirmDesignColor depend
 * on that pairing.
 */
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ColorDesignBox : BaseMonoBehaviour {

	/// <summary>
	/// Instantiated once per swatch; it must carry a DesignColorItemView component, because
	/// CreateColorItem uses that component straight away.
	/// </summary>
	public GameObject PrefabColorLabel; 
	[SerializeField]
	private Sprite _selectedFrame;
	/// <summary>
	/// Input for one swatch. In this class only color and isOwned are read, and isOwned is copied
	/// to the swatch's isPurchased.
	/// </summary>
	public class ColorItemSetting
	{
		public Color color;
		public PurchaseType purchaseType;
		public int costValue;
		public bool isOwned;
	}
	
	#region delegateOnItemSelected
	/// <summary>
	/// Raised by Select with the swatch index and the matching setting from the list passed to
	/// Show.
	/// </summary>
	public event System.Action< int , ColorItemSetting> delegateOnItemSelected;
	#endregion
	
	List<ColorItemSetting> _settingList;
	List<DesignColorItemView> _itemList = new List<DesignColorItemView>();
	[SerializeField]
	private UILandscapeList _uiList;
	[SerializeField]
	private TouchableObject _background;
	private float _aniTimeMove = 0.3f;
	private float _aniTimeScale = 0.3f;

	/// <summary>
	/// The swatch currently under a press. Its up handler clears it, and a list scroll uses it to
	/// end the press.
	/// </summary>
	private DesignColorItemView _pressedColorView;

	// Use this for initialization
	void Awake () 
	{
		// When the list starts to move, the swatch still being pressed is sent NotifyUp with the
		// controller's argument.
		_uiList.GetComponent<UILandscapeListDefalutController>().delegateOnMoveStart += (w) => {
			if (_pressedColorView != null) {
				_pressedColorView.touchableObject.NotifyUp(w);
			}
		};

		// The background's down handler returns true, while each swatch's down handler returns
		// false.
		_background.SetDownEvent (() => {
			return true;		
		});
	}
	
	void Start ()
	{
	}
	
	void CreateColorLabelList (List<ColorItemSetting> settings)
	{
		// Stores the caller's list itself, not a copy, so the isOwned changes made by
		// ConfirmDesignColor are visible to the caller.
		this._settingList = settings;
		float posY = 106 * (settings.Count - 1);
		for (int i=0; i < settings.Count; ++i) 
		{
			DesignColorItemView label = CreateColorItem(settings[i]);
			// Copy of the loop variable. A for-loop variable is shared by all closures, so
			// capturing i directly would make every click call Select(settings.Count), past the
			// end of the list.
			int index = i;
			label.touchableObject.SetDownEvent (() => {
				_pressedColorView = label;
				return false;
			});

			label.touchableObject.SetClickEvent (() => {
				Select(index);
			});

			label.touchableObject.SetUpEvent (() => {
				if(_pressedColorView == label )
				{
					_pressedColorView = null;
				}
			});

			// The swatch is parented under the list before AddItem hands it to the list's
			// container.
			label.transform.parent = _uiList.transform;
			label.transform.localPosition = new Vector3( 0 , 0 , 9);
			
			_uiList.container.AddItem (label);
			
			OperatorUtil.SetLayer(label.transform , LayerMask.NameToLayer("GameUI"));
			
			_itemList.Add (label); 
		}
	}
	
	/// <summary>
	/// No bounds check. An index outside 0..Count-1 throws when _itemList is read, before the sound
	/// plays or the event is raised.
	/// </summary>
	public void Select (int index)
	{
		_selectedFrame.transform.parent = _itemList[index].transform;
		_selectedFrame.transform.localPosition = new Vector3( 0 , 0 , -2 );
		AudioController.Play ("painting");
		if(delegateOnItemSelected != null)
		{
			delegateOnItemSelected(index ,_settingList[index]);
		}
	}
	
	DesignColorItemView CreateColorItem (ColorItemSetting setting)
	{
		// The new swatch is first parented to the box at its origin; CreateColorLabelList then
		// moves it under the list.
		GameObject childGo = (GameObject)GameObject.Instantiate(PrefabColorLabel);
		childGo.transform.parent = this.transform;
		childGo.transform.localPosition = Vector3.zero;
		
		DesignColorItemView child = childGo.GetComponent<DesignColorItemView>();
		child.color = setting.color;
		child.touchableObject.isCustomTouchBounds = true;
		// Touch area of 100 by 40 centred on the swatch, x from -50 to 50 and y from -20 to 20,
		// smaller than the 100 by 100 layout size.
		child.touchableObject.customBounds = new Rect(-50 , -20 , 100 , 40 );

		if(setting.isOwned)
		{
			child.isPurchased = setting.isOwned;
		}
		else
		{
			child.isPurchased = setting.isOwned;
		}
		return child;
	}
	
	/// <summary>
	/// Called by name through iTween's oncomplete, so renaming this method silently breaks the show
	/// sequence.
	/// </summary>
	void OnShowEnd ()
	{
		_uiList.container.UpdateChildrensTouchClipBounds();
		_selectedFrame.gameObject.SetActive(true);
		// With no swatches the frame stays under the box. Otherwise every swatch that matches
		// newColor takes the frame in turn, so the last match keeps it.
		if(_itemList.Count == 0)
		{
			_selectedFrame.transform.localPosition = new Vector3(0, 0, -2);
		}
		else
		{
			for (int i = 0; i < _itemList.Count; ++i) 
			{
				if(_itemList[i].color == CustomizeOrderRecoder.newColor)
				{
					_selectedFrame.transform.parent = _itemList[i].transform;
					_selectedFrame.transform.localPosition = new Vector3(0, 0, -2);
				}
			}
		}
		// Scale-up time is _aniTimeScale / 3, which is 0.3 / 3 = 0.1 seconds.
		iTween.ScaleTo(_selectedFrame.gameObject, 
			iTween.Hash("islocal",true,"scale", new Vector3(1,1,1),"easetype",iTween.EaseType.linear,"time",_aniTimeScale / 3));
	}
	
	public void Show (List<ColorItemSetting> settings)
	{
		gameObject.SetActive(true);
		// Zero scale here is what lets the ScaleTo in OnShowEnd grow the frame from nothing.
		_selectedFrame.transform.localScale = new Vector3(0, 0, 1);
		_selectedFrame.gameObject.SetActive(false);
		CreateColorLabelList(settings);
		// Local-space move lasting _aniTimeScale (0.3 s); OnShowEnd runs when it finishes.
		Vector3 targetPosition = new Vector3(0,85,-1);
		iTween.MoveTo(gameObject, iTween.Hash (
			"islocal",true,"position",targetPosition,"time",_aniTimeScale,"oncomplete","OnShowEnd"
			));
	}
	
	public void Hide ()
	{
		Vector3 targetPosition = new Vector3(0,85,-1);
		iTween.MoveTo(gameObject, iTween.Hash (
			"islocal",true,"position",targetPosition,"time",_aniTimeScale,"oncomplete","OnHideComplete"
			));
	}
	
	void OnHideComplete ()
	{
		// The frame goes back under the box before the swatches are destroyed. Destroying a
		// GameObject also destroys its children, so otherwise the frame would be lost.
		_selectedFrame.transform.parent = transform;
		for (int i = 0; i < _itemList.Count; i++) 
		{
			Destroy (_itemList[i].gameObject);
		}
		_itemList.Clear();
		// Empties the list container so its entries for the destroyed swatches are dropped.
		_uiList.container.RemoveAll();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Moves the frame back to the swatch whose color equals CustomizeOrderRecoder.newColor. It
	/// raises no event, and the frame stays where it is if no swatch matches.
	/// </summary>
	public void SelectedFrameGoBack ()
	{
		for (int i = 0; i < _itemList.Count; ++i) 
		{
			if(_itemList[i].color == CustomizeOrderRecoder.newColor)
			{
				_selectedFrame.transform.parent = _itemList[i].transform;
				_selectedFrame.transform.localPosition = new Vector3(0, 0, -2);
			}
		}
	}
	
	/// <summary>
	/// Marks only the first swatch with this color as owned, in both the view and the shared
	/// setting at the same index.
	/// </summary>
	public void ConfirmDesignColor (Color newColor)
	{
		for (int i = 0; i < _itemList.Count; i++) 
		{
			if(_itemList[i].color == newColor)
			{
				_itemList[i].isPurchased = true;
				_settingList[i].isOwned = true;
				break;
			}
		}
	}
}
