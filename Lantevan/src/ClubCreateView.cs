/*
 * Presents the club creation panel: a name input box, a horizontally scrolling row of seven logos,
 * and a create button that sends the typed name and the focused logo's ID to
 * ClubController.CreateClub. Awake wires the button, builds the logo row and subscribes the scroll
 * and text-filter callbacks that OnDestroy later removes. Focusing a logo in the list stores its
 * ID in _selectedClubLogoID, and Show uses that ID to scroll back to the last choice. Show slides
 * the panel in from above and Hide switches it off. Load and LoadAsync create an instance from the
 * Club/ClubCreatePage prefab.
 */
using System;
using UnityEngine;

/// <summary>
/// 公会创建界面
/// </summary>
public class ClubCreateView : MonoBehaviour
{
	/// <summary>
	/// 创建按钮精灵
	/// </summary>
	[SerializeField]
	private Sprite _createButton;

	/// <summary>
	/// 公会名输入框
	/// </summary>
	[SerializeField]
	private UITextInput _inputBox;

	/// <summary>
	/// 公会logo预制体
	/// </summary>
	public GameObject PrefabClubLogoItem;

	/// <summary>
	/// logo列表
	/// </summary>
	public UILandscapeListFocusedController clubLogoList;

	/// <summary>
	/// 已选中的logo的ID
	/// </summary>
	private int _selectedClubLogoID;

	/// <summary>
	/// 创建前的操作
	/// </summary>
	private void Awake()
	{
		// 创建公会
		SetCreateEvent(delegate(string clubName)
		{
			// selectedClubLogoID is read when the button is clicked, not when Awake runs, so it
			// sends whichever logo was focused last.
			ClubController.CreateClub(clubName, selectedClubLogoID);
		});
		// 生成logo列表
		GenerateClubLogoList();
		// These three subscriptions are undone in OnDestroy; keep the two lists matching when
		// adding a handler.
		clubLogoList.delegateOnMoveing += OnListMovingUpdate;
		_inputBox.delegateOnTextFilte += OnTextFilter;
		_inputBox.delegateOnDisplayTextFilte += OnDisplayTextFilter;
		// 输入框默认文字
		_inputBox.defaultText = StringConfig.GetString("ClubInputName");
	}
	
	//------------------------------------------------------------------

	void OnDestroy()
	{
		clubLogoList.delegateOnMoveing -= OnListMovingUpdate;
		_inputBox.delegateOnTextFilte -= OnTextFilter;
		_inputBox.delegateOnDisplayTextFilte -= OnDisplayTextFilter;

		
	}
	
	/// <summary>
	/// 设置创建按钮事件
	/// </summary>
	/// <param name="action">创建确认事件</param>
	public void SetCreateEvent(Action<string> action)
	{
		// _inputBox.text is read at click time, so the action receives whatever the box holds when
		// pressed.
		_createButton.touchableObject.SetClickEvent(delegate{ action(_inputBox.text); });
	}
	
	//------------------------------------------------------------------
	
	/// <summary>
	/// 已选中的logo的ID
	/// </summary>
	public int selectedClubLogoID
	{
		get
		{
			return _selectedClubLogoID;
		}
	}

	/// <summary>
	/// 显示创建界面
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		// The panel starts 854 units above centre at z -10 and tweens to y 0 in 0.5 s. iTween
		// calls OnShowEnd by name when the move ends, so renaming that method breaks the callback.
		transform.localPosition = new Vector3(0, 854, -10);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 0, -10),
			"time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));
		BlackFade.FadeTo(0.5f, 0.8f);
		// 滑动到最近选中的logo位置
		clubLogoList.LocateTo(FindItemIndexFromClubLogoID(_selectedClubLogoID));
	}
	
	/// <summary>
	/// 显示动画结束后的操作
	/// </summary>
	private void OnShowEnd()
	{
		// 更新clipping区域
		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// 隐藏创建界面
	/// </summary>
	public void Hide()
	{
		BlackFade.FadeTo(0.5f, 0);
		// Stopping the tween before deactivating means a hide during the slide-in does not later
		// run OnShowEnd.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
	
	//------------------------------------------------------------------

	/// <summary>
	/// 生成logo列表
	/// </summary>
	private void GenerateClubLogoList()
	{
		clubLogoList.delegateOnItemFocused += delegate(int index)
		{
			// This runs on every focus change and copies the focused item's clubLogoID, so the
			// stored value is a logo ID rather than a list index.
			_selectedClubLogoID = clubLogoList.container[index].GetComponent<ClubLogoPickerItemView>().clubLogoID;
		};
		
		// IDs 0 to 6 are created in order, so each item's index equals its logo ID;
		// FindItemIndexFromClubLogoID still searches instead of relying on that.
		for(int i = 0; i < 7; ++i)
		{
			GenerateClubLogo(i);
		}

		// Touch clip bounds are recomputed once all items exist, and OnShowEnd repeats this after
		// the panel has finished moving.
		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// 生成一个logo并添加到列表中
	/// </summary>
	/// <param name="clubLogoID">Club logoID</param>
	private void GenerateClubLogo(int clubLogoID)
	{
		ClubLogoPickerItemView clubLogoPickerItemView = (Instantiate(PrefabClubLogoItem) as GameObject).GetComponent<ClubLogoPickerItemView>();
		clubLogoPickerItemView.transform.parent = clubLogoList.transform;
		clubLogoPickerItemView.transform.localPosition = new Vector3(0f, 0f, -1);
		clubLogoPickerItemView.clubLogoID = clubLogoID;
		clubLogoList.container.AddItem(clubLogoPickerItemView);
	}
	
	/// <summary>
	/// 列表滑动时根据logo离中心的距离缩放logo
	/// </summary>
	private void OnListMovingUpdate()
	{
		for(int i = 0; i < clubLogoList.container.Count; ++i)
		{
			var item = clubLogoList.container[i];
			Vector3 itemWorldPos = item.transform.localPosition;
			
			// itemPos is the item's horizontal distance from the list centre, found by adding the
			// list's scroll offset to the item's local x.
			var itemPos = Mathf.Abs(itemWorldPos.x + clubLogoList.list.assemblyLocalPosition.x);
			if(itemPos> 200f) continue;
			
			// Scale falls from 1.5 at the centre by 0.3 per 100 units and is clamped at 1. At 50
			// units it is 1.35, and from about 167 units on it is 1. Items past 200 units keep
			// their current scale.
			var scale = 1.5f - 0.3f * itemPos / 100f;
			if(scale < 1f) scale = 1f;
			
			item.transform.localScale = new Vector3(scale, scale, 1f);
		}
	}

	/// <summary>
	/// 根据logoID查找对应的logo在logo列表中的索引
	/// </summary>
	/// <returns>The item index from club logo ID.</returns>
	/// <param name="clubLogoID">Club logo ID.</param>
	private int FindItemIndexFromClubLogoID(int clubLogoID)
	{
		for(int i = 0; i < clubLogoList.container.Count; ++ i)
		{
			if(clubLogoList.container[i].GetComponent<ClubLogoPickerItemView>().clubLogoID == clubLogoID)
			{
				// Besides returning the index, the matching item is set to the 1.5 centre scale so
				// it looks focused before any scroll update. The method returns -1 if no item has
				// the ID.
				clubLogoList.container[i].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// 过滤输入文字
	/// </summary>
	/// <returns>The filter.</returns>
	/// <param name="text">Text.</param>
	private string OnTextFilter(string text)
	{
		var filteredText = text;
		// Cuts the stored text to GameConstant.MaxNameLength characters; shorter text is returned
		// unchanged.
		if(filteredText.Length > GameConstant.MaxNameLength)
		{
			filteredText = filteredText.Substring(0, GameConstant.MaxNameLength);
		}
		return filteredText;
	}
	
	/// <summary>
	/// 过滤输入文字，防止显示部分超出框外
	/// </summary>
	/// <returns>The displayed filter.</returns>
	/// <param name="text">Text.</param>
	private string OnDisplayTextFilter(string text)
	{
		 if (text.Length > GameConstant.MaxNameLength) {
			text = text.Substring(0, GameConstant.MaxNameLength);
		}
		float maxWidth = 175;
		float scaleX = _inputBox.textSprite.transform.localScale.x;
		// The sprite's text is set first because CalculateWidth takes only a start index and
		// length, and so measures the sprite's current text.
		_inputBox.textSprite.text = text;
		int iStartIndex = 0;
		// Characters are dropped from the front one at a time until the remaining width, times the
		// sprite's x scale, fits in 175 units, which keeps the end of the name being typed
		// visible. For example, with an x scale of 2 the unscaled width must fall to 87.5.
		while(_inputBox.textSprite.CalculateWidth(iStartIndex, text.Length - iStartIndex) * scaleX > maxWidth){
			iStartIndex++;
		}
		return text.Substring(iStartIndex, text.Length - iStartIndex);
	}

	/// <summary>
	/// 载入界面
	/// </summary>
	/// <returns>The load.</returns>
	public static ClubCreateView Load()
	{
		// Loads the prefab and returns the ClubCreateView on a fresh instance of it, not on the
		// loaded asset.
		var clubCreateView = UIPrefabManager.Load("Club/ClubCreatePage", false, false);
		var go = Instantiate(clubCreateView) as GameObject;
		return go.GetComponent<ClubCreateView>();
	}

	/// <summary>
	/// 异步载入界面
	/// </summary>
	/// <param name="onDone">Ondone.</param>
	public static Coroutine LoadAsync(Action<ClubCreateView> onDone)
	{
		// The returned coroutine performs the load. onDone receives the new instance only after
		// the prefab arrives, so callers have no view to use before then.
		return UIPrefabManager.LoadAsync("Club/ClubCreatePage", delegate(GameObject obj)
		{
			var go = Instantiate(obj) as GameObject;
			onDone(go.GetComponent<ClubCreateView>());
		});
	}
}
