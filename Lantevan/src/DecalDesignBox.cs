/*
 * Shows a scrollable list of decal items, marks the chosen one with a frame sprite, tracks the
 * selected item and reports picks through delegateOnItemSelected. Start parks the box at y -336
 * and deactivates it. Show builds one DesignDecalItemView per setting and tweens the box to a
 * position fitted by Camera2D. OnShowComplete then frames the item whose decalID equals
 * CustomizeOrderRecoder.newDecalId, or hides the frame if none matches. Hide tweens the box to a
 * lower fitted position, and OnHideComplete destroys the items. Item i always pairs with setting i
 * in _settingList.
 */
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class DecalDesignBox : BaseMonoBehaviour 
{

	public GameObject PrefabDecalLabel;
	[SerializeField]
	private Sprite _selectedFrame;
	/// <summary>
	/// A discount below 1 marks an unowned decal as on sale. bonus and secondsRemain are not read
	/// in this class.
	/// </summary>
	public class DecalItemSetting
	{
		public int decalID;
		public PurchaseType purchaseType;
		public int costValue;
		public bool isOwned;
		public int bonus;
		public double discount = 1;
		public int secondsRemain;
	}
	
	#region delegateOnItemSelected
	public event System.Action< int , DecalItemSetting> delegateOnItemSelected;
	#endregion
	
	List<DecalItemSetting> _settingList;
	List<DesignDecalItemView> _decalItems = new List<DesignDecalItemView>();
	/// <summary>
	/// Reset and set only in OnShowComplete's non-empty branch; it decides whether the frame is
	/// scaled up.
	/// </summary>
	private bool _isDecalFinded;
	[SerializeField]
	private UILandscapeList _uiList;
	/// <summary>
	/// The last item passed to Select or framed on show; Select calls UnSelected on it when a
	/// different item is picked.
	/// </summary>
	private DesignDecalItemView _selectedDecalView;
	private float _aniTimeMove = 0.3f;
	private float _aniTimeScale = 0.3f;
	[SerializeField]
	private TouchableObject _background;

	private DesignDecalItemView _pressedDecalView;

	void Awake () 
	{
		_uiList.GetComponent<UILandscapeListDefalutController>().delegateOnMoveStart += (w) => {
			if (_pressedDecalView != null) {
				_pressedDecalView.touchableObject.NotifyUp(w);
			}
		};

		_background.SetDownEvent (() => {
			return true;		
		});
	}
	
	
	void Start ()
	{
		// Hidden start position below the view. The box stays inactive until Show.
		transform.localPosition = new Vector3( 0 , -336 , -1);
		gameObject.SetActive(false);
	}
	
	void CreateDecalLabelList (List<DecalItemSetting> settings)
	{
		this._settingList = settings;
		float posY = 106 * (settings.Count - 1);
		for (int i=0; i < settings.Count; ++i) 
		{
			// Per-iteration copy so each click closure selects its own item rather than the shared
			// loop variable's final value.
			int index = i;
			DesignDecalItemView label = CreateDecalItem(settings[i]);
			label.touchableObject.SetDownEvent (() => {
				_pressedDecalView = label;
				return false;
			});

			label.touchableObject.SetClickEvent (() => {
				Select(index);
			});

			label.touchableObject.SetUpEvent (() => {
				if(_pressedDecalView == label )
				{
					_pressedDecalView = null;
				}
			});

			label.transform.parent = _uiList.transform;
			label.transform.localPosition = new Vector3( 0 , 0 , 9);
			
			_uiList.container.AddItem (label);
			
			OperatorUtil.SetLayer(label.transform , LayerMask.NameToLayer("GameUI"));
			
			_decalItems.Add (label); 
		}
	}
	
	public void Select (int index)
	{
		float posY = 100 * (_decalItems.Count - 1);
		DesignDecalItemView item = _decalItems[index];
		
		// A frame hidden by OnShowComplete (no match) is shown here at full scale at once, without
		// the scale tween.
		if(! _selectedFrame.gameObject.activeSelf)
		{
			_selectedFrame.gameObject.SetActive(true);
			_selectedFrame.transform.localScale = Vector3.one;
		}
		_selectedFrame.transform.parent = item.transform;
		_selectedFrame.transform.localPosition = new Vector3(0, 0, -3);
		
		// Picking the same item again calls Selected again but never UnSelected.
		if(_selectedDecalView != null && _selectedDecalView != item)
		{
			_selectedDecalView.UnSelected();
		}
		item.Selected();
		_selectedDecalView = item;
		
		if(delegateOnItemSelected != null)
		{
			delegateOnItemSelected(index , _settingList[index]);
		}
		AudioController.Play ("painting");
	}
	
	DesignDecalItemView CreateDecalItem (DecalItemSetting setting)
	{
		// Setting decalID on the new item starts its asynchronous image load.
		GameObject childGo = (GameObject)GameObject.Instantiate(PrefabDecalLabel);
		
		DesignDecalItemView child = childGo.GetComponent<DesignDecalItemView>();
		child.decalID = setting.decalID;
		child.transform.parent = this.transform;
		child.transform.localPosition = Vector3.zero;
		// Owned takes priority over a discount. An owned decal with discount 0.5 shows Owned, and
		// the default discount of 1 gives NotOwned.
		if(setting.isOwned)
		{
			child.status = DesignDecalItemView.Status.Owned;
		}
		else if(setting.discount < 1)
		{
			child.status = DesignDecalItemView.Status.Sale;
		}
		else
		{
			child.status = DesignDecalItemView.Status.NotOwned;
		}
		return child;
	}
	
	/// <summary>
	/// Invoked by name through iTween's oncomplete when the Show tween ends.
	/// </summary>
	void OnShowComplete ()
	{
		_uiList.container.UpdateChildrensTouchClipBounds();
		_selectedFrame.gameObject.SetActive(true);
		if(_decalItems.Count == 0)
		{
			_selectedFrame.transform.localPosition = new Vector3(0, 0, -3);
		}
		else
		{
			_isDecalFinded = false;
			for (int i = 0; i < _decalItems.Count; i++) 
			{
				// Every matching item gets Selected and takes the frame in turn; the last match
				// becomes _selectedDecalView.
				if(_decalItems[i].decalID == CustomizeOrderRecoder.newDecalId)
				{
					_selectedFrame.transform.parent = _decalItems[i].transform;
					_selectedFrame.transform.localPosition = new Vector3(0, 0, -3);
					_decalItems[i].Selected();
					_selectedDecalView = _decalItems[i];
					_isDecalFinded = true;
				}
			}
			if(! _isDecalFinded)
			{
				_selectedFrame.gameObject.SetActive(false);
			}
		}
		// Scales the frame up over 0.1 s (0.3 / 3), only when a matching item was found.
		if(_isDecalFinded)
		{
			iTween.ScaleTo(_selectedFrame.gameObject, 
				iTween.Hash("islocal",true,"scale", new Vector3(1,1,1),"easetype",iTween.EaseType.linear,"time",_aniTimeScale / 3));
		}
	}
	
	public void Show (List<DecalItemSetting> settings)
	{
		gameObject.SetActive(true);
		_selectedFrame.transform.localScale = new Vector3(0, 0, 1);
		_selectedFrame.gameObject.SetActive(false);
		CreateDecalLabelList(settings);
		// Shown at y -240, while Hide moves the box to y -378; both are adjusted by
		// Camera2D.FitPosition.
		Vector3 targetPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0,-240,-1));
		iTween.MoveTo(gameObject, iTween.Hash (
			"islocal",true,"position",targetPosition,"time",_aniTimeScale,"oncomplete","OnShowComplete"
			));
	}
	
	void OnHideComplete ()
	{
		// Moves the frame back to the box first, so destroying an item does not destroy the frame
		// with it.
		_selectedFrame.transform.parent = transform;
		for (int i = 0; i < _decalItems.Count; i++) 
		{
			Destroy (_decalItems[i].gameObject);
		}
		_decalItems.Clear();
		_uiList.container.RemoveAll();
		gameObject.SetActive(false);
	}
	
	public void Hide ()
	{
		Vector3 targetPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0,-378,-1));
		iTween.MoveTo(gameObject, iTween.Hash (
			"islocal",true,"position",targetPosition,"time",_aniTimeScale,"oncomplete","OnHideComplete"
			));
	}
	/// <summary>
	/// Does not call UnSelected on the previous item or reactivate the frame; a hidden frame stays
	/// hidden.
	/// </summary>
	public void SelectedFrameGoBack ()
	{
		for (int i = 0; i < _decalItems.Count; i++) 
		{
			if(_decalItems[i].decalID == CustomizeOrderRecoder.newDecalId)
			{
				_selectedFrame.transform.parent = _decalItems[i].transform;
				_selectedFrame.transform.localPosition = new Vector3(0, 0, -3);
				_decalItems[i].Selected();
				_selectedDecalView = _decalItems[i];
			}
		} 
	}
	
	/// <summary>
	/// Sets the first matching item to Owned. The status setter also clears any sale badge, and the
	/// shared setting at that index becomes owned.
	/// </summary>
	public void ConfirmDesignDecal (int newDecalId)
	{
		for (int i = 0; i < _decalItems.Count; i++) 
		{
			if(_decalItems[i].decalID == newDecalId)
			{
				_decalItems[i].status = DesignDecalItemView.Status.Owned;
				_settingList[i].isOwned = true;
				break;
			}
		}
	}
}
