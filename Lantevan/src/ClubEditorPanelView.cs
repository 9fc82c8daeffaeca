/*
 * Drives the club editing panel for a player who already has a club: the bulletin text, the join
 * rule, the minimum reputation level required to join, and the club logo. Show fills these fields
 * from ClubData.myClub.rawGuildInfo and slides the panel down. The save button sends the fields
 * through ClubController.SaveEditor with a callback that calls ClubDirector.Back. A 30-cell
 * reputation grid built in Awake lets the user pick the minimum level; it has a press tooltip and
 * a mask whose click closes the grid. The logo button swaps the form for a
 * ClubLogoPickerPanelView, whose choice is saved separately through ClubController.SaveLogo.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// 编辑器面板
/// </summary>
public class ClubEditorPanelView : MonoBehaviour {

	#region Constant

	/// <summary>
	/// OnClaimTextFilter cuts bulletin text longer than this many characters.
	/// </summary>
	private const int MaxLenOfContent = 100;

	#endregion

	#region Member

	/// <summary>
	/// Club图标
	/// </summary>
	[SerializeField]
	private ClubLogoView _logo;

	/// <summary>
	/// 编辑logo按钮的精灵
	/// </summary>
	[SerializeField]
	private Sprite _logoEditBtn;
	
	/// <summary>
	/// 编辑LogoButton的Touch
	/// </summary>
	[SerializeField]
	private TouchableObject _logoEditBtnTouch;

	/// <summary>
	/// Logo选择面板
	/// </summary>
	[SerializeField]
	private ClubLogoPickerPanelView clubLogoPickerPanel;

	/// <summary>
	/// 公告内容输入框
	/// </summary>
	[SerializeField]
	private UITextInput _bulletinBoardContent;
	
	/// <summary>
	/// 编辑公告按钮的精灵
	/// </summary>
	[SerializeField]
	private Sprite _bulletinBoradEditBtn;
	
	/// <summary>
	/// 解散按钮的精灵
	/// </summary>
	[SerializeField]
	private Sprite _disbandBtn;
	
	/// <summary>
	/// 保存按钮的精灵
	/// </summary>
	[SerializeField]
	private Sprite _saveBtn;
	
	/// <summary>
	/// 选中的精灵
	/// </summary>
	[SerializeField]
	private Sprite _check;
	
	
	/// <summary>
	/// 任何人都可以加入按钮判定区
	/// </summary>
	[SerializeField]
	private TouchableObject _anyoneCanJoinTouch;
	
	/// <summary>
	/// 需要验证按钮判定区
	/// </summary>
	[SerializeField]
	private TouchableObject _needToVerifyTouch;
	
	/// <summary>
	/// 名望值等级按钮判定区
	/// </summary>
	[SerializeField]
	private TouchableObject _honorLevelTouch;
	
	/// <summary>
	/// 当前的名望值条件
	/// </summary>
	[SerializeField]
	private GameObject _conditionBar;
	
	/// <summary>
	/// 名望的Bar节点
	/// </summary>
	[SerializeField]
	private GameObject _gloryLimitBar;
	
	/// <summary>
	/// 名望的预设
	/// </summary>
	[SerializeField]
	private GameObject PrefabGloryView;

	/// <summary>
	/// 名望显示
	/// </summary>
	private GloryView _limitGloryView;
	
	
	/// <summary>
	/// 当前编辑的名望等级
	/// </summary>
	private ReputationLevel _limitGloryLevel;

	/// <summary>
	/// 设置的最低名望等级的高亮背景
	/// </summary>
	[SerializeField]
	private Sprite _highLight;

	/// <summary>
	/// Highlight frames are indexed by the global reputation level divided by 16, so levels 0–15
	/// use entry 0 and 16–31 use entry 1.
	/// </summary>
	[SerializeField]
	private TextureRegion[] TextureHighLights;

	/// <summary>
	/// 是否任何玩家都可以加入
	/// </summary>
	private bool _isAnyOneCanJoin;
	
	/// <summary>
	/// 点击时提示的Tip背景
	/// </summary>
	[SerializeField]
	private Sprite _selectTipGloryBar;
	
	/// <summary>
	/// 点击时提示的Tip高亮
	/// </summary>
	[SerializeField]
	private Sprite _selectTipHighLight;
	
	/// <summary>
	/// 点击时提示的Tip名望
	/// </summary>
	private GloryView _selectTipGlory;

	/// <summary>
	/// 气泡显示时的的遮罩
	/// </summary>
	[SerializeField]
	private RGBARectangle _conditionMask;

	#endregion

	/// <summary>
	/// Holds the grid cells in creation order. limitGloryLevel indexes this list with the global
	/// reputation level to place the highlight.
	/// </summary>
	private List<GloryView> _gloryItems = new List<GloryView>();

	private void Awake()
	{
		// 直接放到隐藏位置
		transform.localPosition = new Vector3(0, 600, 0f);
		
		// 编辑公告按钮事件
		SetBulletinEditButtonEvent(delegate { });

		// 解散公会按钮事件
		SetDisbandButtonEvent(delegate  {  ClubController.DeleteClub();  });

		// 保存按钮事件
		SetSaveButtonEvent(delegate
		{
			// 保存编辑
			ClubController.SaveEditor(delegate
				{
					// The form values are read when save is pressed. The join flag is sent
					// inverted, matching how Show derives isAnyOneCanJoin from NeedPermit.
					ClubDirector.Back();
				}, bulletinBoardContent, !isAnyOneCanJoin, clubLogoID, limitGloryLevel);
		});

		_bulletinBoardContent.delegateOnDisplayTextFilte += OnClaimDisplayTextFilter;
		_bulletinBoardContent.delegateOnTextFilte += OnClaimTextFilter;
		_bulletinBoardContent.defaultText = StringConfig.GetString("ClubInputAnnouncement");

		gameObject.SetActive(false);

		// Each tap flips isAnyOneCanJoin, whose setter shows the check mark when joining needs
		// verification.
		_needToVerifyTouch.SetClickEvent(delegate
		{
		    isAnyOneCanJoin = !isAnyOneCanJoin;
		});
		_honorLevelTouch.SetClickEvent(delegate
		{
			// The same button opens or closes the reputation grid, depending on whether the grid
			// is currently active.
			if(_gloryLimitBar.activeSelf)
			{
				HideGloryLimitBar();
			} else
			{
				ShowGloryLimitBar();
			}
		});
		// The grid is built once here and then hidden. limitGloryLevel indexes _gloryItems, so it
		// must not be set before this runs.
		GenerateGloryLimitBar();
		_gloryLimitBar.SetActive(false);
		// _limitGloryView shows the chosen minimum level on the condition bar, enlarged 1.2 times.
		_limitGloryView = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
		_limitGloryView.transform.parent = _conditionBar.transform;
		_limitGloryView.transform.localPosition = new Vector3(15f, 172f, -1f);
		_limitGloryView.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

        // logo编辑按钮事件
		SetLogoEditButtonEvent(delegate {  ShowClubLogoPickerPanel();  });
		
		// logo保存编辑
		clubLogoPickerPanel.SetSaveEvent(delegate {
            // The logo is saved by its own request. The picker is hidden, and _logo updated, only
            // inside the callback.
            ClubController.SaveLogo(clubLogoPickerPanel.selectedClubLogoID, delegate {
                HideClubLogoPickerPanel();
            });
        });
		
		// _selectTipGlory is a second, larger copy shown in the tooltip bubble while a grid cell
		// is held.
		_selectTipGlory = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
		_selectTipGlory.transform.parent = _selectTipGloryBar.transform;
		_selectTipGlory.transform.localPosition = new Vector3(0, 40, -1f);
		_selectTipGlory.transform.localScale = new Vector3(1.7f, 1.7f, 1f);
		_selectTipGloryBar.gameObject.SetActive(false);
		
		_conditionMask.touchableObject.SetDownEvent(delegate { return true; });
		// The mask is active only while the grid is open, and clicking it closes the grid.
		_conditionMask.touchableObject.SetClickEvent(delegate { HideGloryLimitBar(); });
		_conditionMask.gameObject.SetActive(false);

		_highLight.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		_selectTipHighLight.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
	}

	void OnDestroy()
	{
		
		// Removes the two filter subscriptions made in Awake.
		_bulletinBoardContent.delegateOnDisplayTextFilte -= OnClaimDisplayTextFilter;
		_bulletinBoardContent.delegateOnTextFilte -= OnClaimTextFilter;
	}

	#region Property

	/// <summary>
	/// 编辑公告内容
	/// </summary>
	public string bulletinBoardContent
	{
		get { return _bulletinBoardContent.text; }
		set { _bulletinBoardContent.text = value; }
	}
	
	/// <summary>
	/// 过滤文字
	/// </summary>
	/// <param name="txt">输入文字</param>
	/// <returns>合法的文字</returns>
	private string OnClaimTextFilter(string txt)
	{
		// For example, a 120-character paste keeps its first 100 characters.
		if (txt.Length > MaxLenOfContent) {
			txt = txt.Substring(0, MaxLenOfContent);
		}
		
		return txt;
	}

	/// <summary>
	/// 过滤显示文字
	/// </summary>
	/// <param name="txt">输入文字</param>
	/// <returns>合法的文字</returns>
	private string OnClaimDisplayTextFilter(string txt)
	{
		// SetTextWithLimitWidth fits the text into 500 units, and the sprite's resulting text is
		// what gets displayed. The shown text can therefore be shorter than the stored text.
		_bulletinBoardContent.textSprite.SetTextWithLimitWidth(txt, 500f);
		return _bulletinBoardContent.textSprite.text;
	}

	#endregion

//---------------------------画面相关-------------------------------

	/// <summary>
	/// 设置Logo的Button
	/// </summary>
	/// <param name="action"></param>
	public void SetLogoEditButtonEvent(Action action)
	{
		_logoEditBtnTouch.touchableObject.SetClickEvent( action );
	}
	
	/// <summary>
	/// 设置编辑Bulletin的Button
	/// </summary>
	/// <param name="action"></param>
	public void SetBulletinEditButtonEvent(Action action)
	{
		_bulletinBoradEditBtn.touchableObject.SetClickEvent(action);
	}
	
	/// <summary>
	/// 设置解散公会的Button
	/// </summary>
	/// <param name="action"></param>
	public void SetDisbandButtonEvent(Action action)
	{
		_disbandBtn.touchableObject.SetClickEvent(action);
	}
	
	/// <summary>
	/// 设置保存的Button
	/// </summary>
	/// <param name="action"></param>
	public void SetSaveButtonEvent(Action action)
	{
		_saveBtn.touchableObject.SetClickEvent(action);
	}
	
	/// <summary>
	/// 是否任何人都可加入
	/// </summary>
	public bool isAnyOneCanJoin
	{
		get
		{
			return _isAnyOneCanJoin;
		}
		set
		{
			_isAnyOneCanJoin = value;
			// The check mark belongs to the verification-required option, so it is visible when
			// isAnyOneCanJoin is false.
			_check.gameObject.SetActive(!value);
		}
	}
	
	/// <summary>
	/// Club Logo ID
	/// </summary>
	public int clubLogoID
	{
		get
		{
			// The ID is read and written through _logo, so the displayed logo is the source of the
			// ID sent on save.
			return _logo.clubLogoID;
		}
		set
		{
			_logo.clubLogoID = value;
		}
	}
	
	/// <summary>
	/// 名望等级值
	/// </summary>
	public ReputationLevel limitGloryLevel
	{
		get
		{
			return _limitGloryLevel;
		}
		set
		{
			_limitGloryLevel = value;
			// Updates the condition-bar icon, then moves the highlight onto the matching grid
			// cell. For example, a global level of 17 selects TextureHighLights[1] and the
			// position of _gloryItems[17].
			_limitGloryView.reputationLevel = value;
			int gloryLevel = value.GetGlobalReputationLevel();
			_highLight.SetImageRegion(TextureHighLights[gloryLevel / 16]);
			_highLight.transform.localPosition = new Vector3(_gloryItems[gloryLevel].transform.localPosition.x, _gloryItems[gloryLevel].transform.localPosition.y, -1);
		}
	}

	#region Method
	/// <summary>
	/// 显示界面
	/// </summary>
	public void Show()
	{
		// Does nothing unless the player has a club, since the fields below come from that club's
		// info.
		if(!ClubData.myClub.hasClub) return;

		gameObject.SetActive(true);
		// Reset closes the logo picker and the grid, so a reopened panel starts on the main form.
		Reset();
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 35, 0f),
		                                      "time", 0.5f, "EaseType",iTween.EaseType.easeOutExpo));
		var guildInfo = ClubData.myClub.rawGuildInfo;
		// This is set after Reset, which copies the picker's selection into _logo, so the club's
		// stored logo takes precedence.
		clubLogoID = guildInfo.LogoId;
		bulletinBoardContent = guildInfo.Proclaim;
		limitGloryLevel = guildInfo.BaseRepuLevel;
		isAnyOneCanJoin = !guildInfo.NeedPermit;
	}
	
	/// <summary>
	/// 隐藏编辑器界面
	/// </summary>
	public void Hide()
	{
		var hide = new Vector3(0, 600, 0);
		// The hidden position is adjusted by Camera2D.FitPosition. iTween calls OnHideComplete by
		// name when the 0.25 s move ends, and that method deactivates the object.
		hide = Camera2D.instance.FitPosition(hide);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", hide,
		                                      "time", 0.25f, "EaseType",iTween.EaseType.easeOutExpo, "oncomplete", "OnHideComplete"));
	}
	
	/// <summary>
	/// 移动结束回调
	/// </summary>
	private void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 显示限制Bar
	/// </summary>
	private void ShowGloryLimitBar()
	{
		if(!_gloryLimitBar.activeSelf)
		{
			_gloryLimitBar.SetActive(true);
			// Save and disband are hidden while the grid is open.
			_disbandBtn.gameObject.SetActive(false);
			_saveBtn.gameObject.SetActive(false);
			var to = 	new Vector3(0, -240, -10);
			to = Camera2D.instance.FitPosition(to);
			// The condition bar goes to the screen-fitted y -240, then 32 units lower;
			// HideGloryLimitBar returns it to a fitted y -275.
			to.y = to.y -32;
			iTween.MoveTo(_conditionBar, iTween.Hash("islocal", true, 
		                     "position", to,
		                      "time", 0.5f, "EaseType",iTween.EaseType.easeOutExpo));
			_conditionMask.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// 隐藏限制Bar
	/// </summary>
	private void HideGloryLimitBar()
	{
		// The activeSelf guard lets Reset and the mask call this when the grid is already closed.
		if(_gloryLimitBar.activeSelf)
		{
			_gloryLimitBar.SetActive(false);
			_disbandBtn.gameObject.SetActive(true);
			_saveBtn.gameObject.SetActive(true);
			var to = 	new Vector3(0, -275, -10);
			to = Camera2D.instance.FitPosition(to);
		    iTween.MoveTo(_conditionBar, iTween.Hash("islocal", true, 
	                     "position", to,
	                      "time", 0.5f, "EaseType",iTween.EaseType.easeOutExpo));
			_conditionMask.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 生成等级Bar
	/// </summary>
	private void GenerateGloryLimitBar()
	{
		for(int i = 0; i < 30; ++i)
		{

			var level = new ReputationLevel();
			// Cell i has tier i/5 and level i%5, so the 30 cells cover tiers 0–5 with five levels
			// each; for example, i = 17 is tier 3, level 2.
			level.Tier = (byte)(i/5);
			level.Level = (byte)(i%5);
			GloryView gloryItem = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
			gloryItem.transform.parent = _gloryLimitBar.transform;
			// Cells sit 55 units apart in two rows of 15, starting at x -385. For example, i = 17
			// lands at x -275 (-385 + 55 × 2) and y -40 (15 - 55 × 1).
			gloryItem.transform.localPosition = new Vector3(-385 + 55 * (i%15), 15 - 55 * (i/15), -2f);
			gloryItem.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			gloryItem.reputationLevel = level;

			var itemTouch = gloryItem.gameObject.AddComponent<TouchableObject>();
			itemTouch.isCustomTouchBounds = true;
			// The touch area is a 55 by 55 square centred on the cell, matching the spacing so
			// neighbouring cells do not overlap.
			itemTouch.customBounds = new Rect(-27.5f, -27.5f, 55f, 55f);
			itemTouch.SetClickEvent(delegate
			{
				// level is a new object on each loop pass, so each closure keeps its own cell's
				// level.
				this.limitGloryLevel = level;
				HideGloryLimitBar();
			});
			
			itemTouch.SetDownEvent(delegate
			{
				// While a cell is held, the tooltip floats 25 units above it, showing that cell's
				// level and highlight frame; releasing the cell hides it.
				_selectTipGloryBar.gameObject.SetActive(true);
				_selectTipGloryBar.transform.localPosition = new Vector3(gloryItem.transform.localPosition.x, gloryItem.transform.localPosition.y + 25, -10f);

				_selectTipGlory.reputationLevel = gloryItem.reputationLevel;
				_selectTipHighLight.SetImageRegion(TextureHighLights[gloryItem.reputationLevel.GetGlobalReputationLevel()/16]);
			});
			
			itemTouch.SetUpEvent(delegate
			{
				_selectTipGloryBar.gameObject.SetActive(false);
			});
			_gloryItems.Add(gloryItem);
		}
	}
	
	/// <summary>
	/// 显示LogoPanel
	/// </summary>
	private void ShowClubLogoPickerPanel() {
		_bulletinBoardContent.gameObject.SetActive(false);
		// HideGloryLimitBar re-enables save and disband, so it must run before the lines below
		// turn them off.
		HideGloryLimitBar();
		_conditionBar.SetActive(false);
		_saveBtn.gameObject.SetActive(false);
		_disbandBtn.gameObject.SetActive(false);
		_logoEditBtn.gameObject.SetActive(false);
		_logo.gameObject.SetActive(false);
		clubLogoPickerPanel.Show ();
	}
	
	/// <summary>
	/// 隐藏LogoPanel
	/// </summary>
	private void HideClubLogoPickerPanel() {
		_bulletinBoardContent.gameObject.SetActive(true);
		_conditionBar.SetActive(true);
		_saveBtn.gameObject.SetActive(true);
		_disbandBtn.gameObject.SetActive(true);
		_logoEditBtn.gameObject.SetActive(true);
		_logo.gameObject.SetActive(true);
		clubLogoPickerPanel.Hide ();
		// The picker's selection is copied into _logo each time the picker closes, including when
		// Reset closes it.
		_logo.clubLogoID = clubLogoPickerPanel.selectedClubLogoID;
	}
	
	/// <summary>
	/// 重置
	/// </summary>
	private void Reset()
	{
		HideClubLogoPickerPanel ();
		HideGloryLimitBar();
	}
	#endregion
}
