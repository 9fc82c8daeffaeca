/*
 * Holds the 3v3 race screen's root UI as a single cached instance loaded from the
 * 3v3Race/Race3v3UI prefab. Each panel property instantiates its prefab on first access and
 * parents it under this object. Every panel except the end panel also gets a matching control
 * component attached. Awake sets up the countdown text and reaches every panel property through
 * QuickHide, so all panels are created up front and start hidden. Show and Hide only toggle the
 * root object.
 */
using UnityEngine;

public class Race3v3UI : MonoBehaviour 
{
#region properties
    [SerializeField] private RGBARectangle _mask;
    [SerializeField] private GameObject _titleBar;
    [SerializeField] private Sprite _title;
    [SerializeField] private CommonTimeView _commonTimeView;
    
    [SerializeField] private GameObject PrefabCarDetailPanel;
	/// <summary>
	/// Both car detail fields are built from the same prefab and differ only in the control
	/// component added to each.
	/// </summary>
	private Race3v3CarDetailPanelView _myCarDetailPanel;
	private Race3v3CarDetailPanelView _oppCarDetailPanel;
    
    [SerializeField] private GameObject PrefabFirstAwardPanel;
	private Race3v3FirstAwardPanelView _firstAwardPanel;
    
    [SerializeField] private GameObject PrefabChallengerInfoPanel;
	private Race3v3ChallengerInfoPanelView _challengerInfoPanel;
    [SerializeField] private GameObject PrefabPlayerInfoPanel;
	private Race3v3PlayerInfoPanelView _playerInfoPanel;
    [SerializeField] private GameObject PrefabRacePanel;
	private Race3v3RacePanelView _racePanel;
    [SerializeField] private GameObject PrefabMyToolsInfoPanel;
	private Race3v3MyToolsInfoPanelView _myToolsInfoPanel;
    [SerializeField] private GameObject PrefabResultPanel;
	private Race3v3ResultPanelView _resultPanel;
    [SerializeField] private GameObject PrefabRankControlPanel;
	private Race3v3RankControlPanelView _rankControlPanel;
    [SerializeField] private GameObject PrefabEndPanel;
	private Race3v3EndPanelView _endPanel;
#endregion

    
#region methods
    void Awake()
    {
		// The countdown gets the time view's GetTimeFormat2 method and the localized string looked
		// up by the key Endsin.
		_commonTimeView.SetTimeFormat(commonTimeView.GetTimeFormat2, StringConfig.GetString("Endsin"));
    
        // Each call below goes through a lazy property, so this sequence instantiates all ten
        // panels before hiding them. The two car detail panels pass different flags to QuickHide.
        myCarDetailPanel.QuickHide(true);
        oppCarDetailPanel.QuickHide(false);
        firstAwardPanel.QuickHide();
        challengerInfoPanel.QuickHide();
        playerInfoPanel.QuickHide();
        racePanel.QuickHide();
        myToolsInfoPanel.QuickHide();
        resultPanel.QuickHide();
        rankControlPanel.QuickHide();
        endPanel.QuickHide();
    }

    /// <summary>
    /// Write-only: it toggles the title bar object and nothing else.
    /// </summary>
    public bool showTitleBar
    {
        set
        {
            _titleBar.SetActive(value);
        }
    }

	/// <summary>
	/// Read-only access to the serialized time view that Awake configures.
	/// </summary>
	public CommonTimeView commonTimeView{get{return _commonTimeView;}}

	public Race3v3CarDetailPanelView myCarDetailPanel
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed panel as null, so a destroyed
			// panel is rebuilt from the prefab on its next access.
			if (_myCarDetailPanel == null)
			{
				_myCarDetailPanel = (Instantiate(PrefabCarDetailPanel) as GameObject).GetComponent<Race3v3CarDetailPanelView>();
				_myCarDetailPanel.transform.parent = transform;
				_myCarDetailPanel.gameObject.AddComponent<Race3v3MyCarDetailPanelControl>();
			}
			return _myCarDetailPanel;
		}
	}

	public Race3v3CarDetailPanelView oppCarDetailPanel
	{
		get
		{
			if (_oppCarDetailPanel == null)
			{
				_oppCarDetailPanel = (Instantiate(PrefabCarDetailPanel) as GameObject).GetComponent<Race3v3CarDetailPanelView>();
				_oppCarDetailPanel.transform.parent = transform;
				_oppCarDetailPanel.gameObject.AddComponent<Race3v3OppCarDetailPanelControl>();
			}
			return _oppCarDetailPanel;
		}
	}

	public Race3v3FirstAwardPanelView firstAwardPanel
	{
		get
		{
			if (_firstAwardPanel == null)
			{
				_firstAwardPanel = (Instantiate(PrefabFirstAwardPanel) as GameObject).GetComponent<Race3v3FirstAwardPanelView>();
				_firstAwardPanel.transform.parent = transform;
				_firstAwardPanel.gameObject.AddComponent<Race3v3FirstAwardPanelControl>();
			}
			return _firstAwardPanel;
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
				_challengerInfoPanel.gameObject.AddComponent<Race3v3ChallengerInfoPanelControl>();
			}
			return _challengerInfoPanel;
		}
	}
	
	public Race3v3PlayerInfoPanelView playerInfoPanel
	{
		get
		{
			if (_playerInfoPanel == null)
			{
				_playerInfoPanel = (Instantiate(PrefabPlayerInfoPanel) as GameObject).GetComponent<Race3v3PlayerInfoPanelView>();
				_playerInfoPanel.transform.parent = transform;
				_playerInfoPanel.gameObject.AddComponent<Race3v3PlayerInfoPanelControl>();
			}
			return _playerInfoPanel;
		}
	}

	public Race3v3RacePanelView racePanel
	{
		get
		{
			if (_racePanel == null)
			{
				_racePanel = (Instantiate(PrefabRacePanel) as GameObject).GetComponent<Race3v3RacePanelView>();
                _racePanel.transform.parent = transform;
				_racePanel.gameObject.AddComponent<Race3v3RacePanelControl>();
			}
			return _racePanel;
		}
	}

	public Race3v3MyToolsInfoPanelView myToolsInfoPanel
	{
		get
		{
			if (_myToolsInfoPanel == null)
			{
				_myToolsInfoPanel = (Instantiate(PrefabMyToolsInfoPanel) as GameObject).GetComponent<Race3v3MyToolsInfoPanelView>();
				_myToolsInfoPanel.transform.parent = transform;
				_myToolsInfoPanel.gameObject.AddComponent<Race3v3MyToolsInfoPanelControl>();
			}
			return _myToolsInfoPanel;
		}
	}

	public Race3v3ResultPanelView resultPanel
	{
		get
		{
			if (_resultPanel == null)
			{
				_resultPanel = (Instantiate(PrefabResultPanel) as GameObject).GetComponent<Race3v3ResultPanelView>();
				_resultPanel.transform.parent = transform;
				_resultPanel.gameObject.AddComponent<Race3v3ResultPanelControl>();
			}
			return _resultPanel;
		}
	}

	public Race3v3RankControlPanelView rankControlPanel
	{
		get
		{
			if (_rankControlPanel == null)
			{
				_rankControlPanel = (Instantiate(PrefabRankControlPanel) as GameObject).GetComponent<Race3v3RankControlPanelView>();
				_rankControlPanel.transform.parent = transform;
				_rankControlPanel.gameObject.AddComponent<Race3v3RankControlPanelControl>();
			}
			return _rankControlPanel;
		}
	}

	public Race3v3EndPanelView endPanel
	{
		get
		{
			// Unlike the other panels, the end panel gets no control component attached here.
			if (_endPanel == null)
			{
				_endPanel = (Instantiate(PrefabEndPanel) as GameObject).GetComponent<Race3v3EndPanelView>();
				_endPanel.transform.parent = transform;
			}
			return _endPanel;
		}
	}

    
    /// <summary>
    /// Shared by all Load callers. Because Unity's null check counts a destroyed object as null,
    /// Load returns this instance while it is alive and instantiates a fresh copy from the prefab
    /// once it has been destroyed.
    /// </summary>
    private static Race3v3UI _instance;
    public static Race3v3UI Load()
    {
        if (_instance == null)
        {
            GameObject go = Instantiate(UIPrefabManager.Load("3v3Race/Race3v3UI", false, false)) as GameObject;
            _instance = go.GetComponent<Race3v3UI>();
        }
        return _instance;
	}

	public void Show()
	{
		// Only the root is toggled. Each panel's visibility is left to its own Show and QuickHide
		// calls.
		gameObject.SetActive(true);
	}

    public void Hide()
	{
		gameObject.SetActive(false);
	}
    
#endregion
}
