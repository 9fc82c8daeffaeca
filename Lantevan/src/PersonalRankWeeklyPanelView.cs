/*
 * Builds a weekly personal rank panel from three prefabs, each instantiated lazily the first time
 * its property is read and parented under this object. Awake reads all three properties, so they
 * exist and are positioned before Show activates the panel, refreshes the rank and award panels'
 * touch clip bounds, then raises onShow.
 */
using UnityEngine;
using System;

public class PersonalRankWeeklyPanelView : MonoBehaviour
{
	[SerializeField]
	private GameObject PrefabRankPanel;
	private PersonalRankPanelView _rankPanel;
	
	[SerializeField]
	private GameObject PrefabAwardPanel;
	private PersonalRankAwardPanelView _awardPanel;

	[SerializeField]
	private GameObject PrefabNetworkCircle;
	private NetworkCircle _networkCircle;
	
	public event Action onShow;
	
	void Awake()
	{
		// The network circle shares the rank panel's x of 377.3, so the two overlap and differ
		// only in z.
		rankPanel.transform.localPosition = new Vector3(377.3f, 0f, 0f);
		awardPanel.transform.localPosition = new Vector3(-28f, 0f, 0f);
		networkCircle.transform.localPosition = new Vector3(377.3f, 0f, -20f);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// This runs after activation but before onShow listeners.
		UpdateChildrensTouchClipBounds();

		if(onShow != null)
		{
			onShow();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		rankPanel.UpdateChildrensTouchClipBounds();
		awardPanel.UpdateChildrensTouchClipBounds();
	}

	public PersonalRankPanelView rankPanel
	{
		get
		{
			// Unity's == also reports a destroyed component as null, so a destroyed child is
			// re-created on next access.
			if(_rankPanel == null)
			{
				_rankPanel = (Instantiate(PrefabRankPanel) as GameObject).GetComponent<PersonalRankPanelView>();
				_rankPanel.transform.parent = transform;
			}
			
			return _rankPanel;
		}
	}

	public PersonalRankAwardPanelView awardPanel
	{
		get
		{
			if(_awardPanel == null)
			{
				_awardPanel = (Instantiate(PrefabAwardPanel) as GameObject).GetComponent<PersonalRankAwardPanelView>();
				_awardPanel.transform.parent = transform;
			}
			
			return _awardPanel;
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
}
