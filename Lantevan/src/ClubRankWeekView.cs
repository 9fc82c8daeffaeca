/*
 * Shows the weekly club ranking and the club's award for the last finished week. When the ranking
 * controller reports new data, OnRankUpdate rebuilds the scrolling club list, refreshes the
 * top-three bonus and restarts the countdown to the week's end. UpdateStatus then picks one of
 * four bottom bars. It bases the choice on whether the week is settled, whether the player's own
 * award is above zero and whether the player has a club. The bar's buttons call the club
 * controller and run UpdateStatus again when the controller answers. So UpdateStatus is the one
 * place that moves the view between its bar states.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankWeekView : MonoBehaviour
{
	/// <summary>
	/// Selects which bottom bar BarStatus shows: the live ranking bar, or one of three result bars
	/// used once the week is settled.
	/// </summary>
	public enum Status
	{
		ListBar,
		RewardBar,
		NoRewardBar,
		NoClubBar,
	}

	#region Element
	[SerializeField]
	GameObject itemClubRanking;
	[SerializeField]
	GameObject itemClubDivider;
	[SerializeField]
	UIPortraitListDefaultController itemList;
	[SerializeField]
	NativeTextSprite ClubRewardText;

	[SerializeField]
	NativeTextSprite LeftTimeText;
	[SerializeField]
	RacingInfoAwardView topThreeBonus;

	[SerializeField]
	GameObject rankBar;
	[SerializeField]
	GameObject rewardBar;
	[SerializeField]
	GameObject noRewardBar;
	[SerializeField]
	GameObject noClubBar;

	[SerializeField]
	NativeTextSprite seasonText;

	[SerializeField]
	Sprite rankingImage;
	[SerializeField]
	TextureRegion[] rankingBackRegions;
	[SerializeField]
	NativeTextSprite rankingRank;
	[SerializeField]
	NativeTextSprite rankingRankPrefix;

	[SerializeField]
	CommonButton rewardButton;

	[SerializeField]
	CommonButton okButton;

	[SerializeField]
	NativeTextSprite bottomDetailText;
	[SerializeField]
	NativeTextSprite bottomTimeText;
	[SerializeField]
	NativeTextSprite bottomTitleText;

	[SerializeField]
	NativeTextSprite textBarText;

	[SerializeField]
	GameObject clubAwardItemList;
	[SerializeField]
	GameObject clubAwardListRoot;

	[SerializeField]
	AwardView playerSelfAwardView;
	#endregion

	/// <summary>
	/// Rows of the settled-week award list. ClearClubAwardItems empties this list before
	/// UpdateStatus adds the new rows.
	/// </summary>
	private List<ClubAwardItemView> clubAwardItemViews = new List<ClubAwardItemView>();

	/// <summary>
	/// The row currently highlighted in the ranking list, or null before any row is selected.
	/// </summary>
	private GuildRankingItemView selectedItem;
	private TimeSpan time;
	private static Action loadDialogCallback;

	/// <summary>
	/// Subscribes to the ranking controller's week update, which OnDestroy must undo. It sets
	/// neutral defaults (zero bonuses, rank 0, season 0) and wires the OK and reward buttons so
	/// each runs UpdateStatus again once the club controller calls back.
	/// </summary>
	private void Awake()
	{
		itemList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		// When a drag starts, each list row is told the touch went up, so a row pressed at the
		// start of a scroll drops its pressed state; rows without a NotifyTouchUp handler are
		// skipped.
		itemList.delegateOnMoveStart += delegate(TouchWrapper touch) {
			for(int i=0; i<itemList.container.Count; i++)
			{
				itemList.container[i].BroadcastMessage("NotifyTouchUp", touch, SendMessageOptions.DontRequireReceiver);
			}
		};

		RankingController.delegateOnClubRankWeekUpdate += OnRankUpdate;

		ClubRewardText.SetTextWithLimitWidth(StringConfig.GetString("RewardClub"), 350);

		SetTopThreeBonus(AwardType.Dollor, 0, 0, 0);

		BarStatus = Status.RewardBar;

		LastWeek = 0;
		CurrentRank = 0;

		bottomTimeText.text = StringConfig.GetString("titleClubReward2");
		bottomTitleText.text = StringConfig.GetString("titleClubReward1");
		SetOKEvent(()=>{
			ClubController.ExitClubAward(()=>{
				UpdateStatus();
			});
		});
		SetRewardEvent(()=>{
			ClubController.CollectClubAward(()=>{
				UpdateStatus();
			});
		});

		UpdateStatus();
	}

	void OnDestroy()
	{
		// Both handlers are removed here because the ranking controller's delegate is reached
		// through the type; left attached, it would call into a destroyed view.
		itemList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
		RankingController.delegateOnClubRankWeekUpdate -= OnRankUpdate;
	}

	void UpdateStatus()
	{
		// Once settled, the bar is chosen in order: an award above zero gives RewardBar, then no
		// club gives NoClubBar, otherwise NoRewardBar. Rank, season and the award list always come
		// from the last club award, whichever bar is chosen.
		if(RankingController.IsSettled)
		{
			LeagueAward sla = RankingController.Last_Club_Award.SelfAward;
			if(sla != null 
					&& sla.Amount > 0 )
			{
				BarStatus = Status.RewardBar;
				SetMyClubReward(sla.Type, sla.Amount);
			}
			else if(! ClubController.IsHasClub)
			{
				BarStatus = Status.NoClubBar;
			}
			else
			{
				BarStatus = Status.NoRewardBar;
			}
			CurrentRank = RankingController.Last_Club_Award.SelfRank;
			LastWeek = RankingController.Last_Club_Award.PubId;

			// The award list is cleared before it is refilled, so repeated calls do not stack
			// duplicate rows.
			ClearClubAwardItems();
			for(int i=0; i<RankingController.Last_Club_Award.GuildInfoList.Count; i++)
			{
				AddClubAwardItem(RankingController.Last_Club_Award.GuildInfoList[i]);
			}
		}
		else
		{
			BarStatus = Status.ListBar;
		}
	}

	public void AddClubAwardItem(SimpleGuildInfo info)
	{
		ClubAwardItemView item = (Instantiate(clubAwardItemList) as GameObject).GetComponent<ClubAwardItemView>();
		item.transform.parent = clubAwardListRoot.transform;
		// Rows are stacked downwards by rank, 65 units apart: rank 1 sits at y 35, rank 2 at -30
		// and rank 3 at -95. The position depends only on info.Rank, not on the order in which
		// rows are added.
		item.transform.localPosition = new Vector3(0, 35 - 65 * (info.Rank - 1), -1);
		item.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		item.rank = info.Rank;
		item.name = info.GuildName;
		item.glory = info.Glory;
		item.awardType = info.Award.Type;
		item.award = info.Award.Amount;
		item.logoID = info.LogoId;
		item.SetClubMember(info.CurrentMembers, info.MaxMembers);

		clubAwardItemViews.Add(item);
	}

	public void ClearClubAwardItems()
	{
		// Each row is taken out of the list before it is destroyed. DestroyImmediate removes it at
		// once, so new rows added in the same frame never overlap the old ones.
		while(clubAwardItemViews.Count > 0)
		{
			ClubAwardItemView item = clubAwardItemViews[0];
			clubAwardItemViews.RemoveAt(0);
			DestroyImmediate(item.gameObject);
		}
	}

	public Status BarStatus
	{
		// Every bar, button and the text bar are first reset to a common state, so only the chosen
		// case's elements stay visible. ListBar keeps both gradient colours at white and hides the
		// text bar and the award list. The reward case uses a yellow-to-orange gradient and both
		// no-reward cases use red.
		set
		{
			rankBar.SetActive(false);
			rewardBar.SetActive(false);
			noRewardBar.SetActive(false);
			noClubBar.SetActive(false);
			textBarText.gameObject.SetActive(true);
			rewardButton.gameObject.SetActive(false);
			okButton.gameObject.SetActive(false);
			clubAwardListRoot.SetActive(true);

			Color firstColor = Color.white;
			Color secondColor = Color.white;
			switch(value)
			{
				case Status.ListBar:
					rankBar.SetActive(true);
					textBarText.gameObject.SetActive(false);
					clubAwardListRoot.SetActive(false);
					break;
				case Status.RewardBar:
					rewardBar.SetActive(true);
					textBarText.SetTextWithLimitWidth(StringConfig.GetString("textClubReward1"), 800);
					rewardButton.gameObject.SetActive(true);
					firstColor = new Color(253f/255f, 190f/255f, 0f, 1f);
					secondColor = new Color(243f/255f, 140f/255f, 0f, 1f);
					break;
				case Status.NoRewardBar:
					noRewardBar.SetActive(true);
					textBarText.SetTextWithLimitWidth(StringConfig.GetString("textClubReward2"), 800);
					okButton.gameObject.SetActive(true);
					firstColor = new Color(250f/255f, 75f/255f, 28f/255f, 1f);
					secondColor = new Color(210f/255f, 25f/255f, 13f/255f, 1f);
					break;
				case Status.NoClubBar:
					noClubBar.SetActive(true);
					textBarText.SetTextWithLimitWidth(StringConfig.GetString("textClubReward3"), 800);
					okButton.gameObject.SetActive(true);
					
					firstColor = new Color(250f/255f, 75f/255f, 28f/255f, 1f);
					secondColor = new Color(210f/255f, 25f/255f, 13f/255f, 1f);
					break;
			}

			textBarText.textMesh.isColorGradual = true;
			textBarText.textMesh.gradientColorStart = firstColor;
			textBarText.textMesh.gradientColorEnd = secondColor;
			textBarText.textMesh.ApplyGradient();
		}
	}

	public void SetMyClubReward(AwardType type, int num)
	{
		playerSelfAwardView.awardType = type;
		playerSelfAwardView.awardValue = num;
	}

	/// <summary>
	/// Only sets the season label, for example "&lt;DialogSeason&gt; 12" for value 12; the value
	/// itself is not stored.
	/// </summary>
	public int LastWeek
	{
		set
		{
			seasonText.text = StringConfig.GetString("DialogSeason") + " " + value;
		}
	}

	/// <summary>
	/// Hooked to the container's removal delegate in Awake; destroys the GameObject of each item
	/// the container reports as removed.
	/// </summary>
	private void OnContainerItemRemoved(UIContainerItem item)
	{
		DestroyObject(item.gameObject);
	}

	public int SelectedRank
	{
		// Returns 0 when no row is selected, otherwise the selected row's rankingCount.
		get
		{
			if(selectedItem == null)
			{
				return 0;
			}

			return selectedItem.rankingCount;
		}
	}

	private void OnItemSelected(GuildRankingItemView view)
	{
		// Only one row is highlighted at a time: the previous one is unselected before the new one
		// is marked.
		if(selectedItem != null)
		{
			selectedItem.UnSelected();
		}

		selectedItem = view;
		selectedItem.SelectedAgain();
	}

	private void OnRankUpdate(List<GuildInfo> list, List<GuildInfo> otherList)
	{
		// Rebuilds the list in order: first the clubs in list, then a divider row, then the clubs
		// in otherList. The divider is added only when otherList is not null.
		RemoveGuildRankingItems();


		if(list != null)
		{
			IEnumerator<GuildInfo> enumerator = list.GetEnumerator();
			if(enumerator != null)
			{
				while(enumerator.MoveNext())
				{
					AddGuildRankingItem(enumerator.Current);
				}
			}
		}
		
		if(otherList != null)
		{
			IEnumerator<GuildInfo> otherEnumerator = otherList.GetEnumerator();
			if(otherEnumerator != null)
			{
				AddNullItem();

				while(otherEnumerator.MoveNext())
				{
					AddGuildRankingItem(otherEnumerator.Current);
				}
			}
		}

		SetTopThreeBonus(ClubController.MyClubRank.awardType, RankingController.GetClubAward(1), RankingController.GetClubAward(2), RankingController.GetClubAward(3));

		// Counts down to the controller's week end, with an empty finish action. A week end
		// already in the past shows zero at once.
		StartTimeCount(RankingController.WeekEnd - DateTime.Now, ()=>{});

		UpdateStatus();
	}

	public void AddGuildRankingItem(GuildInfo info)
	{
		// The info is copied into a local so the click handler captures this club's data when it
		// is tapped later.
		GuildInfo infoCache = info;

		GuildRankingItemView item = (Instantiate(itemClubRanking) as GameObject).GetComponent<GuildRankingItemView>();
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0, 0, 0);
		item.delegateOnItemSelected += OnItemSelected;

		item.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			ClubEvent.NotifySelectClubInRank(infoCache);
		});

		item.logoID = infoCache.LogoId;

		item.guildName = infoCache.GuildName;
		item.contribution = infoCache.Point;
		item.memberCount = infoCache.Size;
		item.memberSize = infoCache.Capacity;
		item.rankingCount = infoCache.Rank;
		item.clubID = infoCache.GuildID;

		// The player's own club is pre-selected when its rank matches this row's rank.
		if(ClubController.IsHasClub && infoCache.Rank == ClubController.MyClubRank.myClubRank)
		{
			item.Selected();
		}

		LayoutItemForAdd(item);
	}

	public void AddNullItem()
	{
		PlayerRankDivideItem item = (Instantiate(itemClubDivider) as GameObject).GetComponent<PlayerRankDivideItem>();
		item.transform.parent = itemList.transform;
		item.transform.localPosition = new Vector3(0, 0, 9);

		// Swaps the shader on every child that handles ChangeShaderTo; children without that
		// method are skipped, not errors.
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

		itemList.container.AddItem(item);
	}

	public void RemoveGuildRankingItems()
	{
		itemList.container.RemoveAll();
	}

	private void LayoutItemForAdd(GuildRankingItemView item)
	{
		item.transform.parent = itemList.transform;
		item.transform.localPosition = new Vector3(-30f, 0, 9);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

		itemList.container.AddItem(item);
	}

	public void StartTimeCount(TimeSpan start, Action finish)
	{
		// A span of zero or less stops any running countdown, shows zero and runs finish at once,
		// without starting a coroutine.
		if(start <= TimeSpan.Zero)
		{
			StopAllCoroutines();
			LeftTime = TimeSpan.Zero;
			if(finish != null)
			{
				finish();
			}
			return;
		}

		StopAllCoroutines();

		// Unity cannot start a coroutine on an inactive GameObject, so the countdown is not
		// started here; any earlier one was already stopped above.
		if(! gameObject.activeInHierarchy)
		{
			return;
		}

		StartCoroutine(RoutineTimeCount(start, finish));
	}

	IEnumerator RoutineTimeCount(TimeSpan start, Action finish)
	{
		float startTime = Time.realtimeSinceStartup;
		LeftTime = start;

		while(true)
		{
			yield return new WaitForSeconds(1);

			// Remaining time is worked out from real time elapsed since the start, not from the
			// number of one-second waits. Late frames therefore do not add up into drift.
			LeftTime = start.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - startTime));

			if(LeftTime <= TimeSpan.Zero)
			{
				LeftTime = TimeSpan.Zero;

				if(finish != null)
				{
					finish();
				}
				
				break;
			}
		}
	}

	public TimeSpan LeftTime 
	{
		// Shows the two largest non-zero units. For example, 1 day 5 hours gives "<Endsin> 1D 5H",
		// 2 minutes 7 seconds gives "<Endsin> 2M 7S", and 45 seconds gives "<Endsin> 45S".
		set
		{
			time = value;

			string closeString =StringConfig.GetString("Endsin");
			if(value.Days > 0)
			{
				LeftTimeText.text = closeString + " " + value.Days + "D " + value.Hours + "H";
			}
			else if(value.Hours > 0)
			{
				LeftTimeText.text = closeString + " " + value.Hours + "H " + value.Minutes + "M";
			}
			else if(value.Minutes > 0)
			{
				LeftTimeText.text = closeString + " " + value.Minutes + "M " + value.Seconds + "S";
			}
			else
			{
				LeftTimeText.text = closeString + " " + value.Seconds + "S";
			}			
		}
		get
		{
			return time;
		}
	}

	public void SetTopThreeBonus(AwardType type, int first, int second, int third)
	{
		topThreeBonus.awardType = type;

		// Slots 0, 1 and 2 of the award view hold the bonuses for first, second and third place.
		topThreeBonus.SetAwardValue(0, first);
		topThreeBonus.SetAwardValue(1, second);
		topThreeBonus.SetAwardValue(2, third);
	}

	/// <summary>
	/// Sets the current rank.
	/// </summary>
	/// <value>The current rank.</value>
	public int CurrentRank
	{
		set
		{
			bottomDetailText.text = string.Format(StringConfig.GetString("titleClubReward"), value);

			// Ranks of 3 or lower use the image, and higher ranks use the number and suffix text.
			// A rank of 0 or below clears the image. Ranks 1 to 3 index rankingBackRegions, which
			// therefore needs at least three entries.
			rankingImage.gameObject.SetActive(value <= 3);
			rankingRank.gameObject.SetActive(value > 3);
			rankingRankPrefix.gameObject.SetActive(value > 3);

			if(value <= 3)
			{
				if(value <= 0)
				{
					rankingImage.SetImageRegionToNull();
				}
				else
				{
					rankingImage.SetImageRegion(rankingBackRegions[value - 1]);
				}
			}
			else
			{
				// tens holds value % 10. A remainder of 1, 2 or 3 gives "st", "nd" or "rd", unless
				// value % 100 is 11, 12 or 13. For example, 21 gives "st", 111 gives "th" and 42
				// gives "nd".
				int tens = value % 10;
				int others = value / 10;
				rankingRank.text = value.ToString();

				if(tens == 1)
				{
					if(value % 100 == 11)
					{
						rankingRankPrefix.text = "th";
					}
					else
					{
						rankingRankPrefix.text = "st";
					}
				}
				else if(tens == 2)
				{
					if(value % 100 == 12)
					{
						rankingRankPrefix.text = "th";
					}
					else
					{
						rankingRankPrefix.text = "nd";
					}
				}
				else if(tens == 3)
				{
					if(value % 100 == 13)
					{
						rankingRankPrefix.text = "th";
					}
					else
					{
						rankingRankPrefix.text = "rd";
					}
				}
				else
				{
					rankingRankPrefix.text = "th";
				}


				// The number shrinks as its digit count grows, since others is value / 10. For
				// example, 7 gives scale 0.6, 45 gives 0.5, 450 gives 0.4, 4500 gives 0.3 and
				// 45000 gives 0.2.
				if(others < 1)
				{
					rankingRank.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
				}
				else if(others < 10)
				{
					rankingRank.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				}
				else if(others < 100)
				{
					rankingRank.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
				}
				else if(others < 1000)
				{
					rankingRank.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
				}
				else
				{
					rankingRank.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
				}


			}
		}
	}

	public void SetRewardEvent(Action click)
	{
		// The action is checked for null when the button is clicked, so passing null leaves the
		// button doing nothing.
		Action destClick = click;
		rewardButton.touchableObject.SetClickEvent(()=>{
			if(destClick != null)
			{
				destClick();
			}
		});
	}

	public void SetOKEvent(Action click)
	{
		Action destClick = click;
		okButton.touchableObject.SetClickEvent(()=>{
			if(destClick != null)
			{
				destClick();
			}
		});
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		// Stopping coroutines ends the countdown while the view is hidden.
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		itemList.container.UpdateChildrensTouchClipBounds();
	}
}
