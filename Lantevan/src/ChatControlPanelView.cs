using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The chat drawer with three tabs: world chat (0), club chat (1) and private chat (2). The pull
/// button pulls the drawer down to the bottom edge and up again; while it is down, new world and
/// club messages count on the button's tip. currentTabIndex is shared by every scene's drawer, so
/// callers pick the tab before the chat page opens.
/// </summary>
public class ChatControlPanelView : MonoBehaviour
{
	[SerializeField] private GameObject _drawer;
	[SerializeField] private Sprite[] _tabs = new Sprite[3];
	[SerializeField] private GameObject[] _tabPages = new GameObject[3];
	[SerializeField] private TextureRegion _texTabSelected;
	[SerializeField] private TextureRegion _texTabUnSelected;
	[SerializeField] private TouchableObject _pullBtn;
	[SerializeField] private ClubChatMessagePanelView _worldMessages;
	[SerializeField] private UITextInput _worldInput;
	[SerializeField] private Sprite _worldSendBtn;
	[SerializeField] private ClubChatPanelView _clubChatPanel;
	[SerializeField] private ChatView _privateChatView;

	private const float DrawerDownY = -420f;

	private static int _currentTabIndex;
	private static ChatControlPanelView _shown;

	private bool _isOpened = true;
	private TipPointView _tip;
	private int _unread;

	public bool canPullResetPoint = true;
	public bool IsPullDownAllowed = true;

	/// <summary>
	/// Without a club the club tab falls back to the world tab when shown.
	/// </summary>
	public static int currentTabIndex
	{
		get { return _currentTabIndex; }
		set
		{
			_currentTabIndex = value;
			if (_shown != null && _shown.gameObject.activeInHierarchy)
			{
				_shown.SelectTab(value);
			}
		}
	}

	void Awake()
	{
		for (int i = 0; i < _tabs.Length; i++)
		{
			int index = i;
			_tabs[i].touchableObject.SetClickEvent(() =>
			{
				AudioController.PlayTabClick();
				currentTabIndex = index;
			});
		}
		_pullBtn.SetClickEvent(() =>
		{
			if (_isOpened)
			{
				if (IsPullDownAllowed)
					SetOpened(false);
			}
			else
			{
				SetOpened(true);
			}
		});
		_tip = TipPointView.Load();
		_tip.transform.parent = _pullBtn.transform;
		_tip.transform.localPosition = new Vector3(30, 20, -1);
		_tip.number = 0;

		_worldSendBtn.touchableObject.SetClickEvent(() =>
		{
			if (_worldInput.text.Length == 0)
				return;
			GlobalChatController.SendChat(_worldInput.text);
			_worldInput.text = string.Empty;
			_worldInput.active = false;
		});
		_worldInput.delegateOnTextFilte += OnTextFilter;
		_worldInput.defaultText = StringConfig.GetString("DesInputYourMessage");

		GlobalChatController.onMessageReceived += OnWorldMessage;
		ClubController.delegateOnMessageReceived += OnClubMessage;
	}

	void Start()
	{
		_worldMessages.UIBackgroundFitForList();
		GlobalChatController.chatManager.Foreach(msg => _worldMessages.AddChatMessageItem(msg));
	}

	void OnDestroy()
	{
		_worldInput.delegateOnTextFilte -= OnTextFilter;
		GlobalChatController.onMessageReceived -= OnWorldMessage;
		ClubController.delegateOnMessageReceived -= OnClubMessage;
		if (_shown == this)
			_shown = null;
	}

	private string OnTextFilter(string text)
	{
		return text.Length > 256 ? text.Substring(0, 256) : text;
	}

	private void OnWorldMessage(ChatMessage msg)
	{
		_worldMessages.AddChatMessageItem(msg);
		CountUnread();
	}

	private void OnClubMessage(ChatMessage msg)
	{
		CountUnread();
	}

	private void CountUnread()
	{
		if (!_isOpened)
			_tip.number = ++_unread;
	}

	private void SelectTab(int index)
	{
		if (index == 1 && !ClubData.myClub.hasClub)
		{
			index = 0;
			_currentTabIndex = 0;
		}
		for (int i = 0; i < _tabs.Length; i++)
		{
			_tabs[i].SetImageRegion(i == index ? _texTabSelected : _texTabUnSelected);
			_tabPages[i].SetActive(i == index);
		}
		if (index == 1)
			_clubChatPanel.Show();
		else if (index == 2)
			_privateChatView.Show();
		else
			_worldMessages.clubChatMessageList.list.progress = 1;
	}

	/// <summary>
	/// Up shows the whole drawer; down leaves only the pull button above the bottom edge.
	/// </summary>
	private void SetOpened(bool opened)
	{
		_isOpened = opened;
		iTween.Stop(_drawer);
		iTween.MoveTo(_drawer, iTween.Hash("islocal", true, "position", new Vector3(0, opened ? 0 : DrawerDownY, 0),
			"time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
		if (opened && canPullResetPoint)
			_tip.number = _unread = 0;
	}

	public void SetPullBtnPos(Vector2 pos)
	{
		_pullBtn.transform.localPosition = new Vector3(pos.x, pos.y, _pullBtn.transform.localPosition.z);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_shown = this;
		_isOpened = true;
		_drawer.transform.localPosition = new Vector3(0, DrawerDownY, 0);
		SetOpened(true);
		SelectTab(_currentTabIndex);
	}

	public void Hide()
	{
		iTween.Stop(_drawer);
		gameObject.SetActive(false);
	}
}
