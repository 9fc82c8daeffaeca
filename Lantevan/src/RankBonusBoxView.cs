using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One prize box of the daily rank: the rank range it covers, a frame coloured by level, and either
/// a chest with its stars or a currency and a point amount.
/// </summary>
public class RankBonusBoxView : MonoBehaviour
{
	[SerializeField] private NativeTextSprite _rankTitle;
	[SerializeField] private Sprite _bgFrame;
	[SerializeField] private TextureRegion[] _bgFrameTextures;
	[SerializeField] private GameObject _chestBar;
	[SerializeField] private ChestStarsView _chestStars;
	[SerializeField] private GameObject _currencyBar;
	[SerializeField] private AwardView _currencyBonus;
	[SerializeField] private AwardView _pointBonus;

	/// <summary>
	/// A single rank reads "1", a range "2-5"; the first box's title is gold, the others white.
	/// </summary>
	public void SetRankTitle(int from, int to, bool isFirst)
	{
		_rankTitle.text = from == to ? from.ToString() : from + "-" + to;
		_rankTitle.textMesh.Color = isFirst ? new Color(253f / 255f, 240f / 255f, 206f / 255f) : Color.white;
		_rankTitle.GetComponent<TextScaleFit>().Fit();
	}

	/// <summary>
	/// Clamped into the frame textures, so any level shows a frame.
	/// </summary>
	public int bgFrameLevel
	{
		set
		{
			int index = System.Math.Max(0, System.Math.Min(value, _bgFrameTextures.Length - 1));
			_bgFrame.SetImageRegion(_bgFrameTextures[index]);
		}
	}

	public bool isChest
	{
		set
		{
			_chestBar.SetActive(value);
			_currencyBar.SetActive(!value);
		}
	}

	public int chestLevel
	{
		set
		{
			_chestStars.Show();
			_chestStars.count = value;
		}
	}

	public void SetCurrencyBonus(AwardType awardType, int bonus)
	{
		_currencyBonus.awardType = awardType;
		_currencyBonus.awardValue = bonus;
	}

	public void SetPointBonus(int bonus)
	{
		_pointBonus.awardType = AwardType.Point;
		_pointBonus.awardValue = bonus;
	}
}
