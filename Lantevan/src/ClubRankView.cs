/*
 * Shows the club ranking page: a search bar that opens a club by numeric ID, a list of ranked
 * clubs, and a reward panel with a countdown to the week's end. Awake creates a loading indicator
 * as a child and wires the search button and the input filters. OnRankUpdate rebuilds the list and
 * restarts the countdown. StartTimeCount runs the RoutineTimeCount coroutine, which writes to
 * RemainTime once per second, and the RemainTime setter formats the label.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankView : MonoBehaviour
{
	#region ClubRankView

	public GameObject PrefabNetworkCircle;
	public UITextInput searchBar;
	public Sprite searchBtn;
	public ClubRankTotalView guildRankingPanel;

	[SerializeField]
	private RacingInfoAwardView rankRewardBg;
	[SerializeField]
	private NativeTextSprite endTimeLabel;

	[SerializeField]
	private NativeTextSprite rewardLabel;

	private NetworkCircle mNetworkCircle;

	/// <summary>
	/// Backing field for RemainTime; only the setter writes it, so the label and this value stay in
	/// step.
	/// </summary>
	private TimeSpan remainTime;

	/// <summary>
	/// Starts true, and Show clears it on the first call.
	/// </summary>
	private bool isFirstTimeShow = true;
	#endregion

	#region MonoBehaviour
	private void Awake()
	{
		// The indicator is placed under this panel at z -10.
		mNetworkCircle = (Instantiate(PrefabNetworkCircle) as GameObject).GetComponent<NetworkCircle>();
		mNetworkCircle.transform.parent = this.transform;
		mNetworkCircle.transform.localPosition = new Vector3(0, 0, -10f);

		// SearchBackground touch to scale
		searchBtn.touchableObject.SetDownEvent(delegate
		                                       {
			// Pressing enlarges the button to 110% and releasing restores it.
			searchBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
		});
		
		searchBtn.touchableObject.SetUpEvent(delegate
		                                     {
			searchBtn.transform.localScale = Vector3.one;
		});
		
		searchBtn.touchableObject.SetClickEvent(delegate
		                                        {
			AudioController.PlayButtonClick();

			int id;
			// Only whole numbers are accepted: "1024" opens club 1024, while "12a" or an empty bar
			// shows an OK-only warning.
			if (int.TryParse(searchBar.text, out id))
			{
				ClubController.ShowClubInfo(id);
			}
			else
			{
				WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
				WarningDialogSetting setting = new WarningDialogSetting();
				setting.warning = StringConfig.GetString("DialogClubIDInvalid");
				setting.isOnlyOk = true;
				dialog.Setup(setting);
				dialog.Show();
			}
		});

		searchBar.delegateOnTextFilte += OnTextFilter;
		searchBar.delegateOnDisplayTextFilte += OnDisplayTextFilter;

		searchBar.defaultText = StringConfig.GetString("Search");
		rewardLabel.SetTextWithLimitWidth(StringConfig.GetString("RewardClub") , 350f);
	}

	private void OnDestroy()
	{
		searchBar.delegateOnTextFilte -= OnTextFilter;
		searchBar.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}
		
	public void ShowNetworkCircle()
	{
		mNetworkCircle.Show();
	}
	
	public void HideNetworkCircle()
	{
		mNetworkCircle.Hide();
	}
		
	private void OnRankUpdate(List<GuildInfo> mRankingList, List<GuildInfo> mCurrentList)
	{
		ShowNetworkCircle();

		// The list is rebuilt from scratch each time.
		guildRankingPanel.RemoveGuildRankingItems();

		if (mRankingList != null)
		{
			IEnumerator<GuildInfo> mRankingListEnumerator = mRankingList.GetEnumerator();
			if (mRankingListEnumerator != null)
			{
				while (mRankingListEnumerator.MoveNext())
				{
					guildRankingPanel.AddGuildRankingItem(mRankingListEnumerator.Current);
				}
			}
		}

		if (mCurrentList != null)
		{
			IEnumerator<GuildInfo> mCurrentListEnumerator = mCurrentList.GetEnumerator();
			if (mCurrentListEnumerator != null)
			{
				// If the current list is not null, a null item goes before its entries, splitting
				// them from the ranking.
				guildRankingPanel.AddNullItem();
				while (mCurrentListEnumerator.MoveNext())
				{
					guildRankingPanel.AddGuildRankingItem(mCurrentListEnumerator.Current);
				}
			}
		}

		rankRewardBg.Endtime = RankingController.WeekEnd;

		// Award slots 0 to 2 hold the rewards for ranks 1 to 3.
		rankRewardBg.SetAwardValue(0, RankingController.GetClubAward(1));
		rankRewardBg.SetAwardValue(1, RankingController.GetClubAward(2));
		rankRewardBg.SetAwardValue(2, RankingController.GetClubAward(3));

		StartTimeCount(RankingController.WeekEnd - DateTime.Now, () => Debug.LogError("Done"));

		HideNetworkCircle();
	}

	/// <summary>
	/// Starts the time count.
	/// </summary>
	/// <param name="time">Time.</param>
	public void StartTimeCount(TimeSpan time , Action end)
	{
		// when remain time <= 0, set remain time to zero and return;
		if (time <= TimeSpan.Zero)
		{
			// Any running countdown is stopped first, so it cannot overwrite the zero.
			StopAllCoroutines();
			RemainTime = TimeSpan.Zero;

			if (end != null)
			{
				end();
			}

			return;
		}

		// StopAllCoroutines also stops any other coroutine on this behaviour, so only one
		// countdown runs.
		StopAllCoroutines();
		StartCoroutine(RoutineTimeCount(time , end));
	}

	IEnumerator RoutineTimeCount(TimeSpan timespan, Action end)
	{
		float realtimeStart = Time.realtimeSinceStartup;

		RemainTime = timespan;
		while (true)
		{
			yield return new WaitForSeconds(1);
			// The remaining time comes from real time elapsed since the start, not from counting
			// ticks, so delays do not add up: 90 s with 3.02 s elapsed gives 86.98 s.
			RemainTime = timespan.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - realtimeStart));

			if (RemainTime <= TimeSpan.Zero)
			{
				// A slightly negative value was just shown, and it is replaced by zero in the same
				// frame.
				RemainTime = TimeSpan.Zero;
				if (end != null)
				{
					end();
				}
				break;
			}
		}
	}

	public TimeSpan RemainTime
	{
		get
		{
			return remainTime;
		}
		set
		{
			string endsin = StringConfig.GetString("Endsin");

			// The two largest non-zero units are shown: 1 day 2 h 5 min becomes "1D 2H", and 3 min
			// 9 s becomes "3M 9S".
			if (value.Days > 0)
			{
				endTimeLabel.text = endsin + " " + value.Days + "D " + value.Hours + "H";
			}
			else if (value.Hours > 0)
			{
				endTimeLabel.text = endsin + " " + value.Hours + "H " + value.Minutes + "M";
			}
			else if (value.Minutes > 0)
			{
				endTimeLabel.text = endsin + " " + value.Minutes + "M " + value.Seconds + "S";
			}
			else
			{
				endTimeLabel.text = endsin + " " + value.Seconds + "S";
			}

			remainTime = value;
		}
	}

	#endregion


	#region Public methods
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		//Init
		if (isFirstTimeShow)
		{
			// The ranking panel is switched on only the first time.
			guildRankingPanel.gameObject.SetActive(true);
			isFirstTimeShow = false;
		}

		transform.localPosition = new Vector3(0, -24f, -10f);
		// Touch clip bounds are recomputed after the panel is placed at its new position.
		UpdateChildrensTouchClipBounds();
	}

	public void UpdateChildrensTouchClipBounds()
	{
		guildRankingPanel.UpdateChildrensTouchClipBounds();
	}

	private string OnTextFilter(string s)
	{
		// Text is run through StringFilterUtil before the GameConstant.InputMaxCharacters cap.
		string result = StringFilterUtil.FilterString(s);
		if (result.Length > GameConstant.InputMaxCharacters)
		{
			result = result.Substring(0, GameConstant.InputMaxCharacters);
		}
		return result;
	}
	
	private string OnDisplayTextFilter(string str)
	{
		if (str.Length > GameConstant.InputMaxCharacters)
		{
			str = str.Substring(0, GameConstant.InputMaxCharacters);
		}
		
		// if the text is wider than the search bar, drop leading characters until it fits.
		float maxWidth = 125f;
		
		float scale = searchBar.textSprite.transform.localScale.x;
		searchBar.textSprite.text = str;
		
		int i = 0;
		
		// As in the chat input, leading characters are dropped until the scaled width is at most
		// 125, so the last digits typed stay visible.
		while (searchBar.textSprite.CalculateWidth(i, str.Length - i, 0) * scale > maxWidth)
		{
			i++;
		}
		
		return str.Substring(i, str.Length - i);
	}

	#endregion
}
