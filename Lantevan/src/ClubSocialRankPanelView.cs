/*
 * Builds a club social ranking panel around a rotating card. The card front holds club info, and
 * the back switches between a has-club bar and a no-club bar. The has-club bar carries the rank
 * award panel and the no-club bar carries the create-club panel. Each child panel is made from its
 * prefab the first time its property is read, and that instance is reused afterwards. Awake reads
 * all six lazy properties, so every panel exists and is positioned before Show is called.
 */
using UnityEngine;

public class ClubSocialRankPanelView : MonoBehaviour
{	
	[SerializeField]
	private GameObject PrefabRankAwardPanel;
	
	/// <summary>
	/// Parented to the has-club bar, so it is only visible while hasClub is true.
	/// </summary>
	private ClubSocialRankAwardPanelView _rankAwardPanel;
	
	[SerializeField]
	private GameObject PrefabNetworkCircle;
	/// <summary>
	/// Created by networkCircle and parented directly to this panel.
	/// </summary>
	private NetworkCircle _networkCircle;
	
	[SerializeField]
	private GameObject PrefabRankPanel;
	
	private ClubRankListView _rankPanel;
	
	[SerializeField]
	private CardRotateView _card;
	
	[SerializeField]
	private GameObject _cardFront;
	
	[SerializeField]
	private GameObject _cardBack;
	
	[SerializeField]
	private GameObject _cardBackHasClubBar;
	
	[SerializeField]
	private GameObject _cardBackNoClubBar;
	
	[SerializeField]
	private GameObject PrefabClubInfoPanel;
	
	private ClubSocialRankClubInfoPanelView _clubInfoPanel;
	
	[SerializeField]
	private GameObject PrefabCreateClubPanel;
	
	private ClubSocialRankCreateClubPanelView _createClubPanel;
	
	[SerializeField]
	private GameObject PrefabSearchClubPanel;
	
	private ClubSocialSearchClubPanelView _searchClubPanel;
	
	public event System.Action onShow;
	
	void Awake()
	{
		// Reading each property here creates its panel, then places it at a fixed local offset.
		// The network circle and the search panel sit at z -20 and -25, so they lie at a different
		// depth from the panels at z 0.
		rankAwardPanel.transform.localPosition = new Vector3(0, 0, 0);
		networkCircle.transform.localPosition = new Vector3(377.3f, 0, -20);
		rankPanel.transform.localPosition = new Vector3(248.3f, 36, 0);
		clubInfoPanel.transform.localPosition = new Vector3(0, 0, 0);
		createClubPanel.transform.localPosition = new Vector3(0, 0, 0);
		searchClubPanel.transform.localPosition = new Vector3(249, 0, -25);
	}
	
	public ClubSocialRankAwardPanelView rankAwardPanel
	{
		get
		{
			// Unity's null check also treats a destroyed panel as null, so reading this after the
			// panel was destroyed builds a new one.
			if(_rankAwardPanel == null)
			{
				_rankAwardPanel = (Instantiate(PrefabRankAwardPanel) as GameObject).GetComponent<ClubSocialRankAwardPanelView>();
				_rankAwardPanel.transform.parent = _cardBackHasClubBar.transform;
			}
			return _rankAwardPanel;
		}
	}
	
	public NetworkCircle networkCircle
	{
		get
		{
			if(_networkCircle == null)
			{
				_networkCircle = (Instantiate(PrefabNetworkCircle) as GameObject).GetComponent<NetworkCircle>();
				_networkCircle.transform.parent = transform;
			}
			return _networkCircle;
		}
	}
	
	public ClubRankListView rankPanel
	{
		get
		{
			if(_rankPanel == null)
			{
				_rankPanel = (Instantiate(PrefabRankPanel) as GameObject).GetComponent<ClubRankListView>();
				_rankPanel.transform.parent = transform;
			}
			return _rankPanel;
		}
	}
	
	public CardRotateView cardRotateView
	{
		get { return _card; }
	}
	
	public ClubSocialRankClubInfoPanelView clubInfoPanel
	{
		get
		{
			if(_clubInfoPanel == null)
			{
				_clubInfoPanel = (Instantiate(PrefabClubInfoPanel) as GameObject).GetComponent<ClubSocialRankClubInfoPanelView>();
				// Lives on the card front, so it goes with the front face when the card turns.
				_clubInfoPanel.transform.parent = _cardFront.transform;
			}
			return _clubInfoPanel;
		}
	}
	
	public ClubSocialRankCreateClubPanelView createClubPanel
	{
		get
		{
			if(_createClubPanel == null)
			{
				_createClubPanel = (Instantiate(PrefabCreateClubPanel) as GameObject).GetComponent<ClubSocialRankCreateClubPanelView>();
				_createClubPanel.transform.parent = _cardBackNoClubBar.transform;
			}
			return _createClubPanel;
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		// Runs after SetActive, so the rank list is active when it recomputes its children's clip
		// bounds; onShow subscribers are called last.
		rankPanel.UpdateChildrensTouchClipBounds();
		
		if(onShow != null) onShow();
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public bool hasClub
	{
		set
		{
			// Exactly one of the two card-back bars is active; false shows the create-club bar.
			_cardBackHasClubBar.SetActive(value);
			_cardBackNoClubBar.SetActive(!value);
		}
	}
	
	public ClubSocialSearchClubPanelView searchClubPanel
	{
		get
		{
			if(_searchClubPanel == null)
			{
				_searchClubPanel = (Instantiate(PrefabSearchClubPanel) as GameObject).GetComponent<ClubSocialSearchClubPanelView>();
				_searchClubPanel.transform.parent = transform;
				// Hidden right after creation, so it starts invisible even though Awake creates
				// it.
				_searchClubPanel.Hide();
			}
			return _searchClubPanel;
		}
	}
}
