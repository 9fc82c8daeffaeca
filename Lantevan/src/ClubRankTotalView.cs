/*
 * Shows the total club ranking as a scrollable list rebuilt from rank updates pushed by
 * RankingController. Each update clears the list, adds one item per top-group club, then a divider
 * followed by the clubs in the second list. Removing an item from the container destroys its
 * GameObject, so clearing also frees the instantiated views. The chosen item is tracked, and its
 * club ID is exposed to callers.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using UnityEngine;

public class ClubRankTotalView : MonoBehaviour {
	[SerializeField] private GameObject guildRankingItemPrefeb;
	[SerializeField] private GameObject rankPlayerDivideItem;
	[SerializeField] private UIPortraitListDefaultController portraitListController;

	private GuildRankingItemView _selectedItem;

	void Awake() {
		portraitListController.container.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts scrolling, every item is sent NotifyTouchUp with the touch info;
		// items without a receiver are skipped.
		portraitListController.delegateOnMoveStart += (touchInfo) =>{
			for(int i = 0; i < portraitListController.container.Count; i++) {
				portraitListController.container[i].BroadcastMessage("NotifyTouchUp", touchInfo, SendMessageOptions.DontRequireReceiver);
			}
		};
		RankingController.delegateOnClubRankTotalUpdate += OnRankUpdate;
	}

	void OnDestroy() {
		portraitListController.container.delegateOnChildRemoved -= OnContainerItemRemoved;
		RankingController.delegateOnClubRankTotalUpdate -= OnRankUpdate;
	}

	private void OnContainerItemRemoved(UIContainerItem item) {
		Destroy(item.gameObject);
	}

	public int selectedClubID {
		get {
			// 0 means no item has been chosen yet.
			if(_selectedItem == null) {
				return 0;
			}
			return _selectedItem.clubID;
		}
	}

	private void OnItemSelected(GuildRankingItemView item) {
		// The previously chosen item is unselected before the new one is marked.
		if(_selectedItem != null) {
			_selectedItem.UnSelected();
		}
		_selectedItem = item;
		_selectedItem.SelectedAgain();
	}

	private void OnRankUpdate(List<GuildInfo> topGroupList, List<GuildInfo> viewGuildInfoList) {
		RemoveGuildRankingItems();

		if(topGroupList != null) {
			IEnumerator<GuildInfo> i = topGroupList.GetEnumerator();
			if(i != null) {
				while(i.MoveNext()) {
					AddGuildRankingItem(i.Current);
				}
			}
		}

		// The divider is added whenever this list is non-null, even if it holds no clubs.
		if(viewGuildInfoList != null) {
			IEnumerator<GuildInfo> i = viewGuildInfoList.GetEnumerator();
			if(i != null) {
				AddNullItem();
				while( i.MoveNext() ){
					AddGuildRankingItem( i.Current );
				}
			}
		}
	}

	public void AddGuildRankingItem(GuildInfo item) {
		// Local copy captured by the click closure, which passes the club's GuildInfo to
		// ClubEvent.
		GuildInfo itemCache = item;
		GuildRankingItemView itemView = (Instantiate(guildRankingItemPrefeb) as GameObject).GetComponent<GuildRankingItemView>();
		itemView.transform.parent = this.transform;
		itemView.transform.localPosition = new Vector3(0, 0, 0);

		itemView.delegateOnItemSelected += OnItemSelected;
		itemView.SetClickEvent( () => {
			AudioController.PlayButtonClick();
			ClubEvent.NotifySelectClubInRank(itemCache);
		});
		itemView.rankingCount = item.Rank;
		itemView.riseCount = item.RankChange;
		itemView.logoID = item.LogoId;
		itemView.guildName = item.GuildName;
		itemView.memberCount = item.Size;
		itemView.contribution = item.Point;
		itemView.clubID = item.GuildID;
		itemView.memberSize = item.Capacity;
		// The viewer's own club is highlighted as it is added, without going through
		// OnItemSelected.
		if( ClubController.isInClub && item.GuildID == ClubController.CurrentClub.ID ) {
			itemView.Selected();
		}

		LayoutItemForAdd(itemView);
	}

	public void AddNullItem() {
		PlayerRankDivideItem item = ( Instantiate ( rankPlayerDivideItem ) as GameObject ).GetComponent<PlayerRankDivideItem>();
		item.transform.parent = this.portraitListController.transform;
		item.transform.localPosition = new Vector3(0, 0, 9);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		portraitListController.container.AddItem(item);
	}
	
	public void RemoveGuildRankingItems() {
		portraitListController.container.RemoveAll();
	}
	
	private void LayoutItemForAdd(GuildRankingItemView listItem) {
		// Club items sit 30 units left of the divider and share its z of 9; both get the same
		// shader through ChangeShaderTo before joining the container.
		listItem.transform.parent = this.portraitListController.transform;
		listItem.transform.localPosition = new Vector3(-30, 0, 9);
		listItem.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		portraitListController.container.AddItem(listItem);
	}
	
	
	public void Show() {
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide() {
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds() {
		portraitListController.container.UpdateChildrensTouchClipBounds();
	}
}
