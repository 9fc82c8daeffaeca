using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One reward tier of a rank list: its rank range, the name of its main reward and up to one
/// reward icon per reward, laid out in a row. The tier holding the player's rank is selected.
/// </summary>
public class PersonerRankRewardView : MonoBehaviour
{
	[SerializeField] private NativeTextSprite _rankRange;
	[SerializeField] private NativeTextSprite _mainRewardName;
	[SerializeField] private GameObject _selectedBg;
	[SerializeField] private GameObject PrefabRewardItem;
	[SerializeField] private Transform _rewardBar;

	private const float RewardInterval = 60f;

	private List<Race3v3RankAwardBonusItemView> _rewardItems = new List<Race3v3RankAwardBonusItemView>();
	private int _rewardCount;

	/// <summary>
	/// A max of -1 leaves the range open: 51 and -1 show "51+".
	/// </summary>
	public void SetRankRange(int min, int max)
	{
		if (max < 0)
			_rankRange.text = min + "+";
		else if (min == max)
			_rankRange.text = min.ToString();
		else
			_rankRange.text = min + "-" + max;
		_rankRange.GetComponent<TextScaleFit>().Fit();
	}

	public bool isSelect
	{
		set { _selectedBg.SetActive(value); }
	}

	public string mainRewardName
	{
		set { _mainRewardName.SetClipTextWithLimitWidth(value, 150); }
	}

	/// <summary>
	/// Shows that many reward icons, centred in the row, creating any that are missing; a tier with
	/// no reward shows the name as empty.
	/// </summary>
	public int rewardCount
	{
		set
		{
			_rewardCount = value;
			while (_rewardItems.Count < value)
			{
				Race3v3RankAwardBonusItemView item = (Instantiate(PrefabRewardItem) as GameObject).GetComponent<Race3v3RankAwardBonusItemView>();
				item.transform.parent = _rewardBar;
				item.transform.localScale = new Vector3(1, 1, 1);
				_rewardItems.Add(item);
			}
			float start = -(value - 1) * RewardInterval / 2;
			for (int i = 0; i < _rewardItems.Count; i++)
			{
				_rewardItems[i].gameObject.SetActive(i < value);
				_rewardItems[i].transform.localPosition = new Vector3(start + i * RewardInterval, 0, -1);
			}
			if (value == 0)
				_mainRewardName.text = string.Empty;
		}
	}

	public Race3v3RankAwardBonusItemView GetRewardItem(int index)
	{
		return _rewardItems[index];
	}

	/// <summary>
	/// Currency rewards fly from their icons to the top bar.
	/// </summary>
	public void ShowGetRewardAnimation()
	{
		for (int i = 0; i < _rewardCount; i++)
		{
			AwardView award = _rewardItems[i].award;
			if (award.awardType != AwardType.Dollor && award.awardType != AwardType.Gold && award.awardType != AwardType.IllegalCoin)
				continue;
			RewardAnimtionSetting setting = new RewardAnimtionSetting();
			setting.fromPos = award.transform.position;
			setting.type = award.awardType;
			setting.amount = award.awardValue;
			setting.delay = 0.2f * i;
			TopBarController.topBarNew.ShowGetAnimation(setting);
		}
	}
}
