/*
 * Runs the server-selection dialog. CreateItem instantiates a row prefab, records it and adds it
 * to a grid inside a portrait scroll. SelectItem highlights one recorded row and deselects the
 * rest. When a scroll drag starts, every grid item receives NotifyTouchUp so a pressed row is
 * released. Showing the dialog fades a background mask in, and the title view is built lazily on
 * first use.
 */
using UnityEngine;
using XLayouts;
using System;
using System.Collections.Generic;

public class ServersDialogView : IDialog {
	
	[SerializeField]
	private TouchableObject _closeBt;
	[SerializeField]
	private GameObject _dialog;
	[SerializeField]
	private RGBARectangle _mask;
	[SerializeField]
	private GameObject PrefabServerItem;
	[SerializeField]
	private TouchableObject _goButton;
	[SerializeField]
	private XPortraitScroll _scroll;
	[SerializeField]
	private XGridLayout _layout;
	
	private DialogTitleView _dialogTitle;
	
	private List<ServerItemView> _serverList = new List<ServerItemView>();

	void Awake () {

		// DontRequireReceiver lets items without a NotifyTouchUp handler ignore the message
		// instead of raising an error.
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (w) => {
			_layout.Foreach( (XItem item)=>{
				item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
			}
			);
		};

		_mask.touchableObject.SetDownEvent(()=>{return true;});
		
		dialogTitle.SetTitle("ServerTitle", true);
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 0.7f;
		dialogTitle.scaleFit.Fit();
	}

	/// <summary>
	/// Created on first access, placed under the dialog at 0.7 scale and 185 units up; the call in
	/// Awake is normally that first access.
	/// </summary>
	DialogTitleView dialogTitle {
		get{
			if(_dialogTitle == null)
			{
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
				_dialogTitle.transform.localPosition = new Vector3(0f, 185f, -1f);
			}
			return _dialogTitle;
		}
	}
	#region interfaces

	public void SetGoEvent(Action action)
	{
		_goButton.SetClickEvent(()=>{
			if(action != null) action();
		});
	}

	public void SetCloseEvent(Action action)
	{
		_closeBt.SetClickEvent(()=>{
			if(action != null) action();
		});
	}

	public ServerItemView CreateItem()
	{
		var itemObj = Instantiate(PrefabServerItem) as GameObject;
		var serverItemView =itemObj.GetComponent<ServerItemView>();
		
		_serverList.Add(serverItemView);
		
		LayoutItemForAdd(serverItemView.GetComponent<XItem>());
		
		return serverItemView;
	}
	
	/// <summary>
	/// Rows are compared by reference. A row that is not in the list leaves every row deselected.
	/// </summary>
	public void SelectItem(ServerItemView item)
	{
		for(var i = 0 ; i < _serverList.Count ; ++i)
		{
			if(item == _serverList[i]){
				_serverList[i].isSelect = true;
			}else{
				_serverList[i].isSelect = false;
			}
		}
	}
	
	void LayoutItemForAdd(XItem item)
	{
		
		item.transform.parent = _layout.transform;
		// Every child of the new row switches to the given shader and is clipped to the scroll
		// rectangle.
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
		// Progress is saved before AddItem and restored afterwards, so adding a row keeps the
		// current scroll position.
		var scrollProgress = _scroll.progress;
		
		_layout.AddItem(item.GetComponent<XItem>());
		
		_scroll.progress = scrollProgress;
		// Only z is overwritten, after the layout has placed x and y.
		var pos = item.transform.localPosition;
		item.transform.localPosition = new Vector3(pos.x, pos.y, 9);
	}
	#endregion

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		
		// iTween calls OnMaskUpdate with each interpolated value, fading the mask alpha from 0 to
		// 0.86 over 0.2 seconds.
		iTween.ValueTo(gameObject, iTween.Hash( 
			"from", 0,
			"to", 0.86f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
		
	}

}
