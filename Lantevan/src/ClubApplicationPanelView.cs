using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using XLayouts;

/// <summary>
/// The leader's list of players asking to join the club, in rows like the member list. Tapping a
/// row asks whether to let the player in; yes admits, no turns the request down. The header says
/// whether the club wants its joins approved.
/// </summary>
public class ClubApplicationPanelView : MonoBehaviour
{
	public GameObject PrefabClubApplicationItem;

	[SerializeField]
	private XGridLayout _applicationList;
	[SerializeField]
	private XPortraitScroll _scroll;
	[SerializeField]
	private GameObject _openApplicationMark;
	[SerializeField]
	private NativeTextSprite _openApplicationLabel;

	private float _occupySizeY = 0;
	private Dictionary<int, ClubMemberItemView> _items = new Dictionary<int, ClubMemberItemView>();

	/// <summary>
	/// The list viewport is the camera height minus this value.
	/// </summary>
	public float occupySizeY
	{
		get { return _occupySizeY; }
		set
		{
			_occupySizeY = value;
			UIBackgroundFitForList();
			UpdateChildrensTouchClipBounds();
		}
	}

	void Awake()
	{
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += delegate(TouchWrapper w)
		{
			_applicationList.Foreach(delegate(XItem item)
			{
				item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
			});
		};
		// A row removed from the grid is destroyed with it.
		_applicationList.delegateOnChildRemoved += OnChildRemoved;
	}

	void OnDestroy()
	{
		_applicationList.delegateOnChildRemoved -= OnChildRemoved;
	}

	private void OnChildRemoved(XItem obj)
	{
		Destroy(obj.gameObject);
	}

	public bool OpenApplication
	{
		set
		{
			_openApplicationMark.SetActive(value);
			_openApplicationLabel.text = StringConfig.GetString(value ? "ClubApplicationVerify" : "ClubApplicationFree");
		}
	}

	/// <summary>
	/// A second request from the same player refreshes the row it already has.
	/// </summary>
	public void AddClubRequest(FriendInfo request)
	{
		ClubMemberItemView item;
		if (!_items.TryGetValue(request.UserId, out item))
		{
			item = (Instantiate(PrefabClubApplicationItem) as GameObject).GetComponent<ClubMemberItemView>();
			_items.Add(request.UserId, item);
			LayoutItemForAdd(item.GetComponent<XItem>());
		}
		item.avatar.SetAvatarID((int)request.AvatarId, request.UserId, request.AvatarUrl, false);
		item.avatar.vipLevel = request.VipLevel;
		item.avatar.showOnlineBar = false;
		item.gloryView.reputationLevel = request.RepuLevel;
		item.name = request.Name;
		item.level = request.Level;
		item.flagView.country = request.Country;
		item.friendID = request.UserId;
		item.isOnline = request.LastLogonSpanSecond == 0;
		item.isBlank = false;
		item.SetClickEvent(() => AskPermit(request));
	}

	private void AskPermit(FriendInfo request)
	{
		WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.warning = string.Format(StringConfig.GetString("ClubApplicationPermit"), request.Name);
		setting.onOK = () => ClubController.PermitJoin(request, true);
		setting.onNo = () => ClubController.PermitJoin(request, false);
		dialog.Setup(setting);
		dialog.Show();
	}

	private void LayoutItemForAdd(XItem item)
	{
		item.transform.parent = _applicationList.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
		float progress = _scroll.progress;
		_applicationList.AddItem(item);
		_scroll.progress = progress;
		Vector3 localPosition = item.transform.localPosition;
		item.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 9);
	}

	public void RemoveItem(FriendInfo request)
	{
		ClubMemberItemView item;
		if (!_items.TryGetValue(request.UserId, out item))
			return;
		_items.Remove(request.UserId);
		float progress = _scroll.progress;
		_applicationList.RemoveItem(item.GetComponent<XItem>(), true);
		_scroll.progress = progress;
	}

	public void Clear()
	{
		_items.Clear();
		_applicationList.Clear();
	}

	public void GoToListTop()
	{
		_scroll.progress = 0;
	}

	public void SetListMoveEnable(bool enable)
	{
		_scroll.GetComponent<TouchableObject>().isTouchAble = enable;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		_applicationList.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Sizes the viewport to the camera height minus occupySizeY and returns the list to its top.
	/// </summary>
	public void UIBackgroundFitForList()
	{
		float clippingHeight = Camera2D.instance.camera.orthographicSize * 2f - _occupySizeY;
		_scroll.localSize = new Vector2(584, clippingHeight);
		_scroll.GetComponent<Rectangle>().Size = _scroll.localSize;
		_applicationList.Layout();
		_scroll.progress = 0;
	}
}
