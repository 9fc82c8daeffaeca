/*
 * Drives the club entry page for a player with no club. Awake wires three routes: the rank button
 * opens the club ranking page, the join button runs a replaceable quick-join action, and the
 * create background opens club creation or a gold dialog. The JoinInteractive and RankInteractive
 * setters grey out and disable those buttons. Show fades in a mask and slides the ranking title
 * down with an iTween value tween, and Hide stops that tween.
 */
using System;

using UnityEngine;

using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubEntryPanelView : MonoBehaviour
{
	[SerializeField]
	private Sprite joinBg;
	[SerializeField]
	private NativeTextSprite joinButtonLabel;

	[SerializeField]
	private Sprite rankBtn;
	[SerializeField]
	private NativeTextSprite rankBtnLabel;

	[SerializeField]
	private TouchableObject mask;
	[SerializeField]
	private Sprite rankingTitle;
	[SerializeField]
	private CommonButton joinBtn;

	#region ClubEntryPanelView

	private void Awake()
	{
		// The mask gets a down handler that returns true for every touch.
		mask.SetDownEvent(() => true);
		rankBtn.touchableObject.SetClickEvent(delegate
		                                      {
			GaragePageController.ToPage(GaragePageController.PageType.ClubRank);
		});

		// QuickJoinClick is only the default; other code can pass a different action to
		// SetQuickJoinEvent.
		SetQuickJoinEvent(QuickJoinClick);

		joinBg.touchableObject.SetClickEvent(delegate
		                                     {
			// Show create panels here.
			if (UserProfile.Gold >= 2)
			{
				GaragePageController.ToPage(GaragePageController.PageType.ClubCreate);
			}
			else
			{
				DialogManager.LoadCreateClubByGold();
			}
		});
	}

	/// <summary>
	/// Sets the quick join event.
	/// </summary>
	/// <param name="ev">Ev.</param>
	public void SetQuickJoinEvent(Action ev)
	{
		// A null action is accepted; the click then does nothing.
		Action join = ev;

		joinBtn.touchableObject.SetClickEvent(delegate
		                                      {
			if (join != null)
			{
				join();
			}
		});
	}

	private static void QuickJoinClick()
	{
		ClubController.QuickJoinClub();
	}

	/// <summary>
	/// Sets the join interactive.
	/// </summary>
	/// <value><c>true</c> if join interactive; otherwise, <c>false</c>.</value>
	public bool JoinInteractive
	{
		set
		{
			// Both setters follow the same pattern: the grey shader, a disabled touch target and a
			// grey label when false, and the normal shader, white label and enabled touch when
			// true.
			if (value == true)
			{
				joinBg.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				joinBg.touchableObject.enabled = true;
				joinButtonLabel.textMesh.Color = Color.white;
			}
			else
			{
				joinBg.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				joinBg.touchableObject.enabled = false;
				joinButtonLabel.textMesh.Color = Color.grey;
			}
		}
	}

	public bool RankInteractive
	{
		set
		{
			if (value == true)
			{
				rankBtn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				rankBtn.touchableObject.enabled = true;
				rankBtnLabel.textMesh.Color = Color.white;
			}
			else
			{
				rankBtn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				rankBtn.touchableObject.enabled = false;
				rankBtnLabel.textMesh.Color = Color.grey;
			}
		}
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Show openedPage, hide closedPage
	/// </summary>
	public void Show()
	{
		transform.localPosition = new Vector3(0f, 0f, -10f);
		gameObject.SetActive(true);
		
		mask.sprite.meshWrapper.alpha = 0f;
		// The title starts at y 854; OnShowUpdate then moves it to its resting place.
		rankingTitle.LocalPosition = new Vector2(0f, 854f);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnShowUpdate"));
	}

	private void OnShowUpdate(float arg)
	{
		mask.sprite.meshWrapper.alpha = arg;
		// The value goes 0 to 1 over 0.5 s, giving y = 829 - 854·arg, for example 829 at 0, 402 at
		// 0.5 and -25 at 1.
		rankingTitle.LocalPosition = new Vector2(0f, 854f - arg * 854f - 25f);
	}

	public void Hide()
	{
		// Stopping the tween first keeps OnShowUpdate from running after the panel is hidden.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
	#endregion
}
