using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One club row of the club rank award lists: rank (a badge for the top three), logo, name, glory,
/// member count and the club's award.
/// </summary>
public class ClubAwardItemView : MonoBehaviour
{
	[SerializeField] private Sprite _rankBadge;
	[SerializeField] private TextureRegion[] _rankBadgeTextures = new TextureRegion[3];
	[SerializeField] private NativeTextSprite _rank;
	[SerializeField] private ClubLogoView _logo;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private NativeTextSprite _glory;
	[SerializeField] private NativeTextSprite _members;
	[SerializeField] private AwardView _award;

	/// <summary>
	/// Ranks 1 to 3 show their badge instead of the number.
	/// </summary>
	public int rank
	{
		set
		{
			bool badge = value >= 1 && value <= 3;
			_rankBadge.gameObject.SetActive(badge);
			_rank.gameObject.SetActive(!badge);
			if (badge)
				_rankBadge.SetImageRegion(_rankBadgeTextures[value - 1]);
			else
				_rank.text = value.ToString();
		}
	}

	public new string name
	{
		set { _name.SetClipTextWithLimitWidth(value, 180); }
	}

	public int glory
	{
		set
		{
			_glory.text = value.ToString();
			_glory.GetComponent<TextScaleFit>().Fit();
		}
	}

	public AwardType awardType
	{
		set { _award.awardType = value; }
	}

	public int award
	{
		set { _award.awardValue = value; }
	}

	public int logoID
	{
		set { _logo.clubLogoID = value; }
	}

	/// <summary>
	/// Shown as "12/30".
	/// </summary>
	public void SetClubMember(int current, int max)
	{
		_members.text = current + "/" + max;
	}
}
