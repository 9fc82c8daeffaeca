/*
 * Drives the right-hand side panel of the 3v3 race screen, where two clickable tabs switch between
 * a player info panel and a challenger info panel. Each tab bears a numbered tip badge. The chosen
 * tab index is stored in Race3v3Data, so Show reopens the last tab. Both info panels are
 * instantiated lazily on first property access, which Awake triggers. Show slides the panel in
 * with iTween and refreshes the panels' touch clip bounds when the slide ends.
 */
using UnityEngine;
using System;

public class Race3v3RightTabPanelView : MonoBehaviour
{
    [SerializeField] private GameObject[] _tabBars;
    [SerializeField] private Sprite9[] _tabs;
    [SerializeField] private TextureRegion _texTabUnSelected;
    [SerializeField] private TextureRegion _texTabSelected;
    [SerializeField] private NativeTextSprite[] _tabLabels;

    [SerializeField] private GameObject PrefabPlayerInfoPanel;
    private Race3v3PlayerInfoPanelView _playerInfoPanel;
    [SerializeField] private GameObject PrefabChallengerInfoPanel;
    private Race3v3ChallengerInfoPanelView _challengerInfoPanel;

    /// <summary>
    /// Slot 0 is the player info tip and slot 1 the challenger info tip, as exposed by the two
    /// properties below.
    /// </summary>
    private TipPointView[] _tipPoints = new TipPointView[2];
    
    public event Action onShow;
    
    void Awake()
    {
        for (int i = 0; i < 2; i++)
        {
            // Copied per iteration so each click lambda captures its own tab index rather than the
            // shared loop variable.
            int index = i;
            _tabs[index].touchableObject.SetDownEvent(() => { return true; });
            _tabs[index].touchableObject.SetClickEvent(() => { SelectTab(index); });

            // Each badge is parented to its tab bar so it moves with that bar, and it is scaled to
            // 70% in x and y.
            _tipPoints[i] = TipPointView.Load();
            _tipPoints[i].transform.parent = _tabBars[i].transform;
            _tipPoints[i].transform.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        
        playerInfoTip.transform.localPosition = new Vector3(-82f, 223f, -0.5f);
        challengerInfoTip.transform.localPosition = new Vector3(82f, 223f, -0.5f);
        // Reading these properties here instantiates both info panels before the first SelectTab
        // call.
        playerInfoPanel.transform.localPosition = new Vector3(0, 0, -2);
        challengerInfoPanel.transform.localPosition = new Vector3(0, 0, -2);
    }

    public TipPointView playerInfoTip
    {
        get { return _tipPoints[0]; }
    }

    public TipPointView challengerInfoTip
    {
        get { return _tipPoints[1]; }
    }
    
    public void SelectTab(int index)
    {
        // Saved so the next Show reopens on this tab.
        Race3v3Data.rightTabPanelIndexWhenShow = index;
        
        for (int i = 0; i < 2; i++)
        {
            Vector3 pos = _tabBars[i].transform.localPosition;
            
            // The selected tab gets z -3 against -1 for the other tab, plus the selected image and
            // a white label, and it stops taking touches, so clicking it again does nothing.
            if (i == index)
            {
                pos.z = -3f;
                _tabs[i].SetImageRegion(_texTabSelected);
                _tabs[i].touchableObject.isTouchAble = false;
                _tabLabels[i].textMesh.Color = Color.white;
            }
            else
            {
                pos.z = -1f;
                _tabs[i].SetImageRegion(_texTabUnSelected);
                _tabs[i].touchableObject.isTouchAble = true;
                _tabLabels[i].textMesh.Color = Color.gray;
            }
            
            _tabBars[i].transform.localPosition = pos;
		}
        
        // The player tip is set to 0 in both branches. An index other than 0 or 1 leaves both tabs
        // unselected and both panels hidden.
        if (index == 0)
        {
		    playerInfoTip.number = 0;
            playerInfoPanel.Show();
        }
        else
        {
		    playerInfoTip.number = 0;
            playerInfoPanel.Hide();
        }
        
        // Opening the challenger tab zeroes its badge and clears the stored unread history count.
        // Otherwise the badge shows that count, so 3 unread entries show 3.
        if (index == 1)
        {
		    challengerInfoTip.number = 0;
            challengerInfoPanel.Show();
            Race3v3Data.ClearUnreadHistoryCount();
        }
        else
        {
		    challengerInfoTip.number = Race3v3Data.unreadHistoryCount;
            challengerInfoPanel.Hide();
        }
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
        if (onShow != null) onShow();
        
        
        SelectTab(Race3v3Data.rightTabPanelIndexWhenShow);
        
        // Starts 268 units right of its resting x (600.5 - 332.5) and slides in over 0.47 seconds.
        // When the slide is done, iTween calls OnShowEnd by name.
        transform.localPosition = new Vector3(600.5f, -54f, -1f);
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(332.5f, -54f, -1f),
            "time", 0.47f,
            "oncomplete", "OnShowEnd"
        ));
		
	}

    private void OnShowEnd()
    {
        // Runs only after the slide has finished, so the touch clip bounds are recomputed at the
        // panel's final position.
        playerInfoPanel.UpdateChildrensTouchClipBounds();
        challengerInfoPanel.UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
		gameObject.SetActive(false);
    }
    
    public void QuickHide()
    {
		gameObject.SetActive(false);
    }

    public Race3v3PlayerInfoPanelView playerInfoPanel
	{
		get
		{
			if (_playerInfoPanel == null)
			{
				_playerInfoPanel = (Instantiate(PrefabPlayerInfoPanel) as GameObject).GetComponent<Race3v3PlayerInfoPanelView>();
				_playerInfoPanel.transform.parent = transform;
			}
			return _playerInfoPanel;
		}
	}

    public Race3v3ChallengerInfoPanelView challengerInfoPanel
	{
		get
		{
			if (_challengerInfoPanel == null)
			{
				_challengerInfoPanel = (Instantiate(PrefabChallengerInfoPanel) as GameObject).GetComponent<Race3v3ChallengerInfoPanelView>();
				_challengerInfoPanel.transform.parent = transform;
			}
			return _challengerInfoPanel;
		}
	}
}
