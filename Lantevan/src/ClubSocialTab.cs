/*
 * Switches a club social tab between its selected look (selected region, white text) and its
 * unselected look (unselected region, gray text).
 */
using UnityEngine;

public class ClubSocialTab : BaseMonoBehaviour
{
	[SerializeField]
	private TextureRegion _tabSelected;

	[SerializeField]
	private TextureRegion _tabUnselected;

	[SerializeField]
	private NativeTextSprite _text;

	public void Selected()
	{
		sprite.SetImageRegion(_tabSelected);
		_text.textMesh.Color = Color.white;
	}

	public void Unselected()
	{
		sprite.SetImageRegion(_tabUnselected);
		_text.textMesh.Color = Color.gray;
	}
}
