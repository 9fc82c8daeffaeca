/*
 * Drives a ranking stage panel: Awake fills it with localized text and defaults, then it redraws
 * from each RspGetUserLadderRank passed to Setup or raised by RankingController's update event.
 * Each response picks one of four bar layouts and fills the stage labels, top-three bonus, glory
 * range and achievement reward. It then either lists ranked players or shows last period's result
 * with collect buttons. Countdowns and list building run as coroutines on this one component, and
 * a collect callback clears that result and redraws. Stage numbers are 1-based and split into a
 * major stage plus one of five sub-stages.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerRankStageView : MonoBehaviour
{
	/// <summary>
	/// Layout chosen through BarStatus; RewardBar and NoRewardBar share root1 and differ only by
	/// which extra root is shown.
	/// </summary>
	public enum Status
	{
		ListBar,
		ComingSoonBar,
		RewardBar,
		NoRewardBar
	}

	[SerializeField]
	private NativeTextSprite rankSpan0;

	[SerializeField]
	private GameObject root0;

	[SerializeField]
	private GameObject root1;

	[SerializeField]
	private GameObject root2;

	[SerializeField]
	private GameObject root3;

	[SerializeField]
	private GameObject root4;

	[SerializeField]
	private GameObject root5;

	[SerializeField]
	private NativeTextSprite receiveButtonText;

	[SerializeField]
	private AwardView bonusAward;

	[SerializeField]
	private CommonButton receiveButton;

	[SerializeField]
	private GameObject bigGloryStagePrefab;

	private BigGloryView bigGloryView_FinalReward;

	[SerializeField]
	private NativeTextSprite title0;

	[SerializeField]
	private NativeTextSprite level1;

	[SerializeField]
	private NativeTextSprite title1;

	[SerializeField]
	private NativeTextSprite title2;

	[SerializeField]
	private NativeTextSprite level2;

	[SerializeField]
	private GameObject bigGloryStageRoot;

	private BigGloryView bigGloryView_Current;

	[SerializeField]
	private NativeTextSprite level0;

	[SerializeField]
	private NativeTextSprite gloryRange;

	[SerializeField]
	private CommonButton confirmOnReceiveButton;

	[SerializeField]
	private AwardView reachAward;

	[SerializeField]
	private NativeTextSprite reachLevelTitle;

	[SerializeField]
	private Sprite rankInfoBtn;

	[SerializeField]
	private NativeTextSprite myRankTitle;

	[SerializeField]
	private NativeTextSprite valueText2;

	[SerializeField]
	private RacingInfoAwardView topThreeBonus;

	[SerializeField]
	private GameObject rankItemPrefab;

	[SerializeField]
	private GameObject nullItemPrefab;

	[SerializeField]
	private UIPortraitList list;

	[SerializeField]
	private Sprite tagSelf;

	[SerializeField]
	private NativeTextSprite span0;

	[SerializeField]
	private GameObject rewardBarRoot;

	[SerializeField]
	private GameObject noRewardBarRoot;

	[SerializeField]
	private Sprite ribbon;

	[SerializeField]
	private TextureRegion[] spans;

	[SerializeField]
	private NativeTextSprite span2;

	[SerializeField]
	private NativeTextSprite span3;

	[SerializeField]
	private NativeRichText span4;

	[SerializeField]
	private NativeTextSprite expireTime;

	[SerializeField]
	private CommonButton okButton;

	[SerializeField]
	private NativeTextSprite bonusTitle;

	/// <summary>
	/// Key prefixes for localized stage names; a 1-based index is appended, so major stage 2 looks
	/// up "BigGloryStage2".
	/// </summary>
	private string glorystage = "BigGloryStage";

	private string glorystageLev2 = "SmallGloryStage";

	/// <summary>
	/// Backing value for tempRank; the ranks and levels here are 1-based stage numbers, not list
	/// positions.
	/// </summary>
	private int minRank = 1;

	private int currentRank = 1;

	/// <summary>
	/// Remembered award type that ReachedReward uses to choose the button gradient colours.
	/// </summary>
	private AwardType reachAwardType = AwardType.Gold;

	private int minLevel = 1;

	private TimeSpan ts_stageChangeDown;

	/// <summary>
	/// Set by ReachedReward and read by SetReachGloryLevelReward so a new reward value stays grey
	/// while it cannot be collected.
	/// </summary>
	private bool canReceiveReachedReward;

	private TimeSpan ts_ExpireTime;

	public PlayerRankStageView.Status BarStatus
	{
		// Every root is hidden first, so exactly one layout shows afterwards and no root stays
		// visible from a previous status.
		set
		{
			this.root0.SetActive(false);
			this.root1.SetActive(false);
			this.root2.SetActive(false);
			this.root3.SetActive(false);
			this.root4.SetActive(false);
			this.root5.SetActive(false);
			this.rewardBarRoot.SetActive(false);
			this.noRewardBarRoot.SetActive(false);
			switch (value)
			{
			case PlayerRankStageView.Status.ListBar:
				this.root0.SetActive(true);
				break;
			case PlayerRankStageView.Status.ComingSoonBar:
				this.root2.SetActive(true);
				break;
			case PlayerRankStageView.Status.RewardBar:
				this.root1.SetActive(true);
				this.rewardBarRoot.SetActive(true);
				break;
			case PlayerRankStageView.Status.NoRewardBar:
				this.root1.SetActive(true);
				this.noRewardBarRoot.SetActive(true);
				break;
			}
		}
	}

	public int YourRank
	{
		// Ranks 1 to 3 use a ribbon image and higher ranks use a number plus an English ordinal
		// suffix; the localized rank sentence in span4 is set in every case.
		set
		{
			this.ribbon.gameObject.SetActive(value <= 3);
			this.span3.gameObject.SetActive(value > 3);
			this.span2.gameObject.SetActive(value > 3);
			if (value <= 3)
			{
				// A rank of 0 or less, as Awake sets, clears the ribbon image instead of indexing
				// spans.
				if (value <= 0)
				{
					this.ribbon.SetImageRegionToNull();
				}
				else
				{
					// Ranks 1, 2 and 3 map to spans[0], spans[1] and spans[2], so spans needs at
					// least three regions.
					this.ribbon.SetImageRegion(this.spans[value - 1]);
				}
			}
			else
			{
				// num is the last digit, used for the suffix, and num2 = value / 10 drives the
				// text scale.
				int num = value % 10;
				int num2 = value / 10;
				this.span3.text = value.ToString();
				if (num == 1)
				{
					// The teens take "th": 11 gives "11th" while 21 gives "21st" and 111 gives
					// "111th".
					if (value % 100 == 11)
					{
						this.span2.text = "th";
					}
					else
					{
						this.span2.text = "st";
					}
				}
				else if (num == 2)
				{
					if (value % 100 == 12)
					{
						this.span2.text = "th";
					}
					else
					{
						this.span2.text = "nd";
					}
				}
				else if (num == 3)
				{
					if (value % 100 == 13)
					{
						this.span2.text = "th";
					}
					else
					{
						this.span2.text = "rd";
					}
				}
				else
				{
					this.span2.text = "th";
				}
				// Longer numbers shrink: ranks 4 to 9 scale 0.6, 10 to 99 scale 0.5, 100 to 999
				// scale 0.4, 1000 to 9999 scale 0.3, and larger ones 0.2.
				if (num2 < 1)
				{
					this.span3.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
				}
				else if (num2 < 10)
				{
					this.span3.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				}
				else if (num2 < 100)
				{
					this.span3.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
				}
				else if (num2 < 1000)
				{
					this.span3.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
				}
				else
				{
					this.span3.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
				}
			}
			this.span4.SetRichTextWidthLimitWidth(string.Format(StringConfig.GetString("MyLeagueWinRank"), value), 5000f);
		}
	}

	public int tempRank
	{
		get
		{
			return this.minRank;
		}
		// Splits the 1-based stage into five sub-stages per major stage: 7 becomes 6, so major
		// stage 2 ("BigGloryStage2") and sub-stage 2 ("SmallGloryStage2"); 1 gives stage 1,
		// sub-stage 1.
		set
		{
			this.minRank = value;
			value--;
			int num = value / 5;
			int num2 = value % 5;
			// level1 and level2 always receive the same text.
			this.level1.text = StringConfig.GetString(this.glorystage + (num + 1)) + " - " + StringConfig.GetString(this.glorystageLev2 + (num2 + 1));
			this.level2.text = StringConfig.GetString(this.glorystage + (num + 1)) + " - " + StringConfig.GetString(this.glorystageLev2 + (num2 + 1));
		}
	}

	public int tempLevel
	{
		get
		{
			return this.currentRank;
		}
		// Same five-per-stage split as tempRank, and it also passes the 0-based level to the glory
		// badge, so bigGloryView_Current must already exist.
		set
		{
			this.currentRank = value;
			this.bigGloryView_Current.GloryLevel = value - 1;
			value--;
			int num = value / 5;
			int num2 = value % 5;
			this.level0.text = StringConfig.GetString(this.glorystage + (num + 1)) + " - " + StringConfig.GetString(this.glorystageLev2 + (num2 + 1));
			// Rescales level0 to fit its new text.
			this.level0.GetComponent<TextScaleFit>().Fit();
		}
	}

	public TimeSpan remainTime
	{
		get
		{
			return this.ts_stageChangeDown;
		}
		// Only the two largest non-zero units are shown after the localized "Endsin" text: 1 day 5
		// hours 30 minutes shows "1D 5H", 0 days 2 hours 10 minutes shows "2H 10M", and under a
		// minute shows only seconds.
		set
		{
			string @string = StringConfig.GetString("Endsin");
			if (value.Days > 0)
			{
				this.valueText2.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Days,
					"D ",
					value.Hours,
					"H"
				});
			}
			else if (value.Hours > 0)
			{
				this.valueText2.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Hours,
					"H ",
					value.Minutes,
					"M"
				});
			}
			else if (value.Minutes > 0)
			{
				this.valueText2.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Minutes,
					"M ",
					value.Seconds,
					"S"
				});
			}
			else
			{
				this.valueText2.text = @string + " " + value.Seconds + "S";
			}
			this.ts_stageChangeDown = value;
		}
	}

	public TimeSpan remainBonusExpireTime
	{
		get
		{
			return this.ts_ExpireTime;
		}
		// Same two-largest-unit formatting as remainTime, written to expireTime after the
		// "MyLeagueBonusExpire" text.
		set
		{
			string @string = StringConfig.GetString("MyLeagueBonusExpire");
			if (value.Days > 0)
			{
				this.expireTime.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Days,
					"D ",
					value.Hours,
					"H"
				});
			}
			else if (value.Hours > 0)
			{
				this.expireTime.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Hours,
					"H ",
					value.Minutes,
					"M"
				});
			}
			else if (value.Minutes > 0)
			{
				this.expireTime.text = string.Concat(new object[]
				{
					@string,
					" ",
					value.Minutes,
					"M ",
					value.Seconds,
					"S"
				});
			}
			else
			{
				this.expireTime.text = @string + " " + value.Seconds + "S";
			}
			this.ts_ExpireTime = value;
		}
	}

	public bool SelfAchievementNone
	{
		// true shows only the "no achievement" text; false shows the achievement title and its
		// collect button instead.
		set
		{
			this.reachLevelTitle.gameObject.SetActive(!value);
			this.confirmOnReceiveButton.gameObject.SetActive(!value);
			this.span0.gameObject.SetActive(value);
		}
	}

	public bool ReachedReward
	{
		// true makes the collect button clickable with the normal shader and gives the reward
		// label a gradient chosen by reachAwardType; award types not listed keep a white gradient.
		set
		{
			this.canReceiveReachedReward = value;
			if (value)
			{
				this.confirmOnReceiveButton.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				this.confirmOnReceiveButton.touchableObject.isTouchAble = true;
				Color color = Color.white;
				Color grandientBotColor = Color.white;
				switch (this.reachAwardType)
				{
				case AwardType.Dollor:
					color = GameConstant.AWARD_BUTTON_COLOR_CASH[0];
					grandientBotColor = GameConstant.AWARD_BUTTON_COLOR_CASH[1];
					break;
				case AwardType.Gold:
					color = GameConstant.AWARD_BUTTON_COLOR_GOLD[0];
					grandientBotColor = GameConstant.AWARD_BUTTON_COLOR_GOLD[1];
					break;
				case AwardType.Glory:
					color = GameConstant.AWARD_BUTTON_COLOR_GLORY[0];
					grandientBotColor = GameConstant.AWARD_BUTTON_COLOR_GLORY[1];
					break;
				}
				this.reachAward.label.textMesh.isColorGradual = true;
				this.reachAward.label.textMesh.gradientColorStart = color;
				this.reachAward.label.textMesh.gradientColorEnd = grandientBotColor;
				this.reachAward.label.textMesh.ApplyGradient();
			}
			else
			{
				// false greys the button with a greyscale shader, disables touch and draws the
				// label in flat light grey.
				this.confirmOnReceiveButton.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				this.confirmOnReceiveButton.touchableObject.isTouchAble = false;
				this.reachAward.label.textMesh.isColorGradual = false;
				this.reachAward.label.textMesh.Color = new Color(0.84313726f, 0.84313726f, 0.84313726f);
			}
		}
	}

	private void Awake()
	{
		// Static labels get fixed localized text and width limits once; later updates change only
		// the dynamic fields.
		this.rankSpan0.SetTextWithLimitWidth(StringConfig.GetString("NewFuncDes"), 300f);
		this.title0.SetTextWithLimitWidth(StringConfig.GetString("LeagueResult1"), 350f);
		this.title1.SetTextWithLimitWidth(StringConfig.GetString("LeagueResult2"), 600f);
		this.title2.SetTextWithLimitWidth(StringConfig.GetString("LeagueResult3"), 350f);
		this.span0.SetTextWithLimitWidth(StringConfig.GetString("GloryAchievementNone"), 250f);
		this.receiveButtonText.SetTextWithLimitWidth(StringConfig.GetString("MyLeagueWinBonus"), 5000f);
		this.SelfAchievementNone = false;
		this.ReachedReward = false;
		// Rank 0 clears the ribbon image and hides the number and suffix until a response arrives.
		this.YourRank = 0;
		this.tempRank = 1;
		this.SetFinalReward(AwardType.Dollor, 0);
		this.BarStatus = PlayerRankStageView.Status.ListBar;
		// The glory badge must be created before tempLevel is set below, because the tempLevel
		// setter writes to bigGloryView_Current.
		this.bigGloryView_Current = ((GameObject)UnityEngine.Object.Instantiate(this.bigGloryStagePrefab)).GetComponent<BigGloryView>();
		this.bigGloryView_Current.transform.parent = this.bigGloryStageRoot.transform;
		this.bigGloryView_Current.transform.localPosition = new Vector3(-54f, 0f, -1f);
		this.bigGloryView_Current.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		this.tempLevel = 1;
		this.SetCurrentGloryValueRange(0, 0);
		this.SetReachGloryLevelReward(AwardType.Gold, 0);
		this.ReachGloryLevel = 1;
		this.myRank = 0;
		this.SetTopThreeBonus(AwardType.Dollor, 0, 0, 0);
		this.tagSelf.gameObject.SetActive(false);
		// Redraws on each rank update raised elsewhere; OnDestroy removes the same handler so a
		// destroyed view is not called.
		RankingController.delegateOnPlayerRankStageUpdate += new Action<RspGetUserLadderRank>(this.OnRankUpdate);
	}

	private void OnDestroy()
	{
		RankingController.delegateOnPlayerRankStageUpdate -= new Action<RspGetUserLadderRank>(this.OnRankUpdate);
	}

	/// <summary>
	/// Forces the list layout first, then draws the response the same way a pushed update does.
	/// </summary>
	public void Setup(RspGetUserLadderRank rskt)
	{
		this.BarStatus = PlayerRankStageView.Status.ListBar;
		this.OnRankUpdate(rskt);
	}

	private void OnRankUpdate(RspGetUserLadderRank rsp)
	{
		// Coroutines cannot start on an inactive object, so an update arriving while hidden is
		// ignored entirely.
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		// Stops any running countdown and list building before redrawing from the new data.
		base.StopAllCoroutines();
		// Uses ladderAwards entries 1, 2 and 3 as first, second and third place, with the type
		// taken from entry 1; the list needs at least four entries.
		this.SetTopThreeBonus(rsp.ladderAwards[1].type, rsp.ladderAwards[1].value, rsp.ladderAwards[2].value, rsp.ladderAwards[3].value);
		this.tempLevel = rsp.ownLadderStage;
		this.myRank = rsp.ownRank;
		if (rsp.ownLadderRank != null)
		{
			this.SetCurrentGloryValueRange(rsp.ownLadderRank.minLadderStage, rsp.ownLadderRank.maxLadderStage);
		}
		// A previous-period result takes priority over the list: NoRewardBar is shown, and
		// RewardBar with an expiry countdown replaces it when an award is attached.
		if (rsp.yesterOwnRank != null)
		{
			this.BarStatus = PlayerRankStageView.Status.NoRewardBar;
			this.YourRank = rsp.yesterOwnRank.rank;
			if (rsp.yesterOwnRank.yesterdayAward != null)
			{
				this.BarStatus = PlayerRankStageView.Status.RewardBar;
				this.SetFinalReward(rsp.yesterOwnRank.yesterdayAward.type, rsp.yesterOwnRank.yesterdayAward.value);
				this.StartExpiredTimeCount(TimeSpan.FromSeconds((double)rsp.remainTime), null);
			}
			// Both collect buttons clear the previous result on the captured response and run
			// OnRankUpdate again, so the panel falls through to the list layout.
			this.SetFinalRewardEvent(delegate
			{
				RankingController.CollectStageAward(delegate
				{
					rsp.yesterOwnRank = null;
					this.OnRankUpdate(rsp);
				});
			});
			this.SetNoRewardOKEvent(delegate
			{
				RankingController.CollectEmptyAward(delegate
				{
					rsp.yesterOwnRank = null;
					this.OnRankUpdate(rsp);
				});
			});
		}
		else
		{
			this.BarStatus = PlayerRankStageView.Status.ListBar;
			// The countdown is started before the list coroutine because StartTimeCount stops
			// every running coroutine and would otherwise cancel the list building.
			this.StartTimeCount(TimeSpan.FromSeconds((double)rsp.remainTime), null);
			base.StartCoroutine(this.GenerateItemList(rsp.firstList, null));
		}
		this.UpdateGloryLadderAward(UserProfile.userLadderAwardData);
		// After the server answers, the stored gold, cash and ladder award data are updated and
		// only the achievement section is redrawn.
		this.SetReachGloryLevelRewardEvent(delegate
		{
			DRNetwork.RequestCollectGloryUpAward(delegate(RspCollectLadderLvupAward rsp2)
			{
				UserProfile.TotalGold = rsp2.totalGold;
				UserProfile.TotalCash = rsp2.totalCash;
				UserProfile.userLadderAwardData = rsp2.userLadderAwardData;
				this.UpdateGloryLadderAward(UserProfile.userLadderAwardData);
			});
		});
	}

	private void UpdateGloryLadderAward(UserLadderUpAward ad)
	{
		// ReachedReward is set first so SetReachGloryLevelReward sees the current collectable flag
		// when it decides whether to grey the label.
		this.ReachedReward = ad.status;
		this.ReachGloryLevel = ad.minLevel;
		this.SetReachGloryLevelReward(ad.reward.type, ad.reward.value);
	}

	/// <summary>
	/// Items are added one per frame to spread the instantiation cost; when the second list is
	/// present it follows a divider item.
	/// </summary>
	private IEnumerator GenerateItemList(List<UserRankBean> first, List<UserRankBean> second)
	{
		// The self tag may sit inside an old item, so it is moved back under this view before the
		// list destroys every item.
		this.tagSelf.transform.parent = base.transform;
		this.tagSelf.gameObject.SetActive(false);
		this.list.container.RemoveAndDestroyAll();
		if (first != null)
		{
			int num;
			for (int i = 0; i < first.Count; i = num + 1)
			{
				this.AddItem(first[i]);
				yield return 0;
				num = i;
			}
		}
		if (second != null)
		{
			this.AddNullItem();
			int num;
			for (int j = 0; j < second.Count; j = num + 1)
			{
				this.AddItem(second[j]);
				yield return 0;
				num = j;
			}
		}
		yield break;
	}

	/// <summary>
	/// Creates one row from a ranking entry; the row for the current user gets the self tag and
	/// yellow values, and other rows are coloured by comparison with the user's own values.
	/// </summary>
	public void AddItem(UserRankBean ur)
	{
		RankingPlayerItem component = ((GameObject)UnityEngine.Object.Instantiate(this.rankItemPrefab)).GetComponent<RankingPlayerItem>();
		component.transform.parent = this.list.transform;
		component.transform.localPosition = new Vector3(0f, 0f, 9f);
		FriendInfo friendInfo = ur.friendInfo;
		component.avatarFrame.SetAvatarID((int)friendInfo.chipId, friendInfo.uid, friendInfo.avatarFrameId);
		component.avatarFrame.index = ur.friendInfo.userProgress;
		component.playerName = friendInfo.nick;
		component.playerLevel.level = friendInfo.level;
		component.rank = ur.rank;
		component.shiftValue = ur.changeAmount;
		component.value2Damage = ur.power;
		component.haveClub = (ur.friendInfo.clubInfo != null);
		component.SetClubInfo(friendInfo.clubName, friendInfo.clubInfo);
		component.vipLevel.level = ur.friendInfo.vipLevel;
		// Raw values are divided by 1000 for display, so 12500 shows as 12.5.
		component.valueDamage = (float)ur.friendInfo.prvData.pvp / 1000f;
		component.value3Damage = (float)ur.friendInfo.prvData.pvpConfiguration / 1000f;
		if (ur.friendInfo.uid == UserProfile.UID)
		{
			this.tagSelf.gameObject.SetActive(true);
			this.tagSelf.transform.parent = component.transform;
			this.tagSelf.transform.localPosition = new Vector3(0f, 0f, 0f);
			component.colorValueDamage = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			component.colorValue2Damage = new Color(0.99607843f, 0.9137255f, 0.20784314f);
		}
		else
		{
			// Green when the other player's value is lower than the user's, and red when it is
			// equal or higher.
			if (ur.friendInfo.prvData.pvp < UserProfile.prvData.pvp)
			{
				component.colorValueDamage = Color.green;
			}
			else
			{
				component.colorValueDamage = Color.red;
			}
			if (ur.friendInfo.prvData.pvpConfiguration < UserProfile.prvData.pvpConfiguration)
			{
				component.colorValue2Damage = Color.green;
			}
			else
			{
				component.colorValue2Damage = Color.red;
			}
		}
		component.selectMode = true;
		this.list.container.AddItem(component);
	}

	/// <summary>
	/// Divider row placed between the two halves of the list, drawn with a shader switched through
	/// BroadcastMessage.
	/// </summary>
	private void AddNullItem()
	{
		PlayerRankDivideItem component = ((GameObject)UnityEngine.Object.Instantiate(this.nullItemPrefab)).GetComponent<PlayerRankDivideItem>();
		component.transform.parent = this.list.transform;
		component.transform.localPosition = new Vector3(0f, 0f, 9f);
		component.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		this.list.container.AddItem(component);
	}

	public void RemoveAll()
	{
		this.list.container.RemoveAndDestroyAll();
	}

	public void SetFinalReward(AwardType gloryAward, int reward)
	{
		this.bonusAward.type = gloryAward;
		this.bonusAward.value = reward;
		this.bonusTitle.textMesh.isColorGradual = true;
		this.bonusTitle.textMesh.gradientColorStart = new Color(1f, 1f, 1f);
		this.bonusTitle.textMesh.gradientColorEnd = new Color(0.90588236f, 1f, 0.8f);
		this.bonusTitle.textMesh.ApplyGradient();
	}

	/// <summary>
	/// The handler is copied into a local, and a null handler yields a click that does nothing.
	/// </summary>
	public void SetFinalRewardEvent(Action OnRecieveAction)
	{
		Action OnReceiveActionUse = OnRecieveAction;
		this.receiveButton.touchableObject.SetClickEvent(delegate
		{
			if (OnReceiveActionUse != null)
			{
				OnReceiveActionUse();
			}
		});
	}

	public void SetCurrentGloryValueRange(int min, int max)
	{
		// Above that bound only the minimum is shown as "min+"; otherwise a range, so 500 and 2000
		// give "500 - 2000".
		if (max > 1100000)
		{
			this.gloryRange.text = min + "+";
		}
		else
		{
			this.gloryRange.text = min + " - " + max;
		}
		this.gloryRange.GetComponent<TextScaleFit>().Fit();
	}

	public void SetReachGloryLevelReward(AwardType gloryAward, int reward)
	{
		this.reachAwardType = gloryAward;
		this.reachAward.type = gloryAward;
		this.reachAward.value = reward;
		// While the reward cannot be collected the label is forced to flat grey; the collectable
		// gradient is applied only by ReachedReward.
		if (!this.canReceiveReachedReward)
		{
			this.reachAward.label.textMesh.isColorGradual = false;
			this.reachAward.label.textMesh.Color = new Color(0.84313726f, 0.84313726f, 0.84313726f);
		}
	}

	public void SetReachGloryLevelRewardEvent(Action OnRecieveAction)
	{
		Action OnReceiveActionUse = OnRecieveAction;
		this.confirmOnReceiveButton.touchableObject.SetClickEvent(delegate
		{
			if (OnReceiveActionUse != null)
			{
				OnReceiveActionUse();
			}
		});
	}

	public int ReachGloryLevel
	{
		get
		{
			return this.minLevel;
		}
		// Uses the same five-per-stage split as tempRank, and fills the localized
		// "GloryAchievement" pattern with the stage and sub-stage names.
		set
		{
			this.minLevel = value;
			value--;
			int num = value / 5;
			int num2 = value % 5;
			this.reachLevelTitle.SetTextWithLimitWidth(string.Format(StringConfig.GetString("GloryAchievement"), StringConfig.GetString(this.glorystage + (num + 1)), StringConfig.GetString(this.glorystageLev2 + (num2 + 1))), 250f);
		}
	}

	public int myRank
	{
		set
		{
			this.myRankTitle.SetTextWithLimitWidth(string.Format(StringConfig.GetString("RewardRankMode"), value), 300f);
		}
	}

	public void SetInfoEvent(Action OnRecieveAction)
	{
		Action OnReceiveActionUse = OnRecieveAction;
		this.rankInfoBtn.touchableObject.SetClickEvent(delegate
		{
			if (OnReceiveActionUse != null)
			{
				OnReceiveActionUse();
			}
		});
	}

	/// <summary>
	/// A zero or negative span shows zero and calls onEnd at once, without touching running
	/// coroutines.
	/// </summary>
	public void StartTimeCount(TimeSpan ts, Action onEnd)
	{
		if (ts <= TimeSpan.Zero)
		{
			this.remainTime = TimeSpan.Zero;
			if (onEnd != null)
			{
				onEnd();
			}
			return;
		}
		// Stops every coroutine on this component, including list building and the expiry
		// countdown, before starting this one.
		base.StopAllCoroutines();
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		base.StartCoroutine(this.RoutineTimeCount(ts, onEnd));
	}

	/// <summary>
	/// Remaining time is recomputed from real elapsed time on each tick rather than by subtracting
	/// one second, so late ticks do not make the display drift.
	/// </summary>
	private IEnumerator RoutineTimeCount(TimeSpan ts, Action onEnd)
	{
		float startTime = Time.realtimeSinceStartup;
		this.remainTime = ts;
		do
		{
			// The text updates about once a second; onEnd runs once the computed time reaches zero
			// or below.
			yield return new WaitForSeconds(1f);
			this.remainTime = ts.Subtract(TimeSpan.FromSeconds((double)(Time.realtimeSinceStartup - startTime)));
		}
		while (this.remainTime > TimeSpan.Zero);
		this.remainTime = TimeSpan.Zero;
		if (onEnd != null)
		{
			onEnd();
		}
	}

	/// <summary>
	/// Index 0, 1 and 2 are first, second and third place, all of the same award type.
	/// </summary>
	public void SetTopThreeBonus(AwardType type, int val0, int val1, int val2)
	{
		this.topThreeBonus.awardType = type;
		this.topThreeBonus.SetAwardValue(0, val0);
		this.topThreeBonus.SetAwardValue(1, val1);
		this.topThreeBonus.SetAwardValue(2, val2);
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		this.UpdateChildrensTouchClipBounds();
	}

	/// <summary>
	/// Stopping coroutines first ends any countdown or list building; Show does not restart them, a
	/// new update does.
	/// </summary>
	public void Hide()
	{
		base.StopAllCoroutines();
		base.gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		this.list.container.UpdateChildrensTouchClipBounds();
	}

	/// <summary>
	/// Same flow as StartTimeCount but drives the bonus expiry text; it also stops every other
	/// coroutine on this component.
	/// </summary>
	public void StartExpiredTimeCount(TimeSpan ts, Action onEnd)
	{
		if (ts <= TimeSpan.Zero)
		{
			this.remainBonusExpireTime = TimeSpan.Zero;
			if (onEnd != null)
			{
				onEnd();
			}
			return;
		}
		base.StopAllCoroutines();
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		base.StartCoroutine(this.RoutineExpiredTimeCount(ts, onEnd));
	}

	/// <summary>
	/// Same real-time countdown as RoutineTimeCount, written through remainBonusExpireTime.
	/// </summary>
	private IEnumerator RoutineExpiredTimeCount(TimeSpan ts, Action onEnd)
	{
		float startTime = Time.realtimeSinceStartup;
		this.remainBonusExpireTime = ts;
		do
		{
			yield return new WaitForSeconds(1f);
			this.remainBonusExpireTime = ts.Subtract(TimeSpan.FromSeconds((double)(Time.realtimeSinceStartup - startTime)));
		}
		while (this.remainBonusExpireTime > TimeSpan.Zero);
		this.remainBonusExpireTime = TimeSpan.Zero;
		if (onEnd != null)
		{
			onEnd();
		}
	}

	/// <summary>
	/// Handler for the OK button shown when last period's result had no reward; a null handler does
	/// nothing on click.
	/// </summary>
	public void SetNoRewardOKEvent(Action OnRecieveAction)
	{
		Action OnReceiveActionUse = OnRecieveAction;
		this.okButton.touchableObject.SetClickEvent(delegate
		{
			if (OnReceiveActionUse != null)
			{
				OnReceiveActionUse();
			}
		});
	}
}
