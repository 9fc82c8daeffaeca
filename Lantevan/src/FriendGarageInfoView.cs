/*
 * Header that holds the friend's avatar and their name followed by "'s Garage", capped at 200
 * units wide. Show slides it in to local x -304 and Hide slides it out to -480, and iTween's
 * oncomplete callback deactivates it once the move ends.
 */
using UnityEngine;

public class FriendGarageInfoView : MonoBehaviour
{
	[SerializeField]
	private AvatarView _avatar;

	[SerializeField]
	private NativeRichText _text;

	public AvatarView avatar
	{
		get
		{
			return this._avatar;
		}
	}

	public string name
	{
		set
		{
			this._text.SetRichTextWidthLimitWidth(value + "'s Garage", 200f);
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-304f, 146f, -1f),
			"islocal",
			true,
			"time",
			0.5f
		}));
	}

	public void Hide()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-480f, 146f, -1f),
			"islocal",
			true,
			"time",
			0.5f,
			"oncomplete",
			"OnCompleteHide"
		}));
	}

	private void OnCompleteHide()
	{
		base.gameObject.SetActive(false);
	}
}
