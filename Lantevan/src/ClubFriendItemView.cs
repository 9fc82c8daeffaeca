using UnityEngine;

/// <summary>
/// A club member row in the club friend list: the member row of ClubMemberItemView with the
/// list's alternating background.
/// </summary>
public class ClubFriendItemView : ClubMemberItemView
{
	[SerializeField] private GameObject _bg;

	public bool needBg
	{
		set { _bg.SetActive(value); }
	}

	public string playerName
	{
		set { name = value; }
	}
}
