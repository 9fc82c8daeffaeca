/*
 * Connects a friend's garage view to the garage controllers. Awake subscribes to the static
 * praise-count and page-change events, wires the three buttons to OtherGarageController calls, and
 * fills the header and car panel from the current other user's profile and display car, which must
 * already be set. OnDestroy removes the same handlers so the static events stop calling a
 * destroyed component.
 */
using System;
using UnityEngine;

public class FriendGarageControl : MonoBehaviour
{
	private void Awake()
	{
		OtherGarageController.delegateOnPraiseCountUpdate += new Action<int>(this.OnPraiseCountUpdate);
		GaragePageController.delegateOnPageChange += new Action<GaragePageController.PageType, GaragePageController.PageType>(this.OnPageChanged);
		this.view.btnsView.SetAppreciateEvent(delegate
		{
			OtherGarageController.PraiseCar();
		});
		this.view.btnsView.SetAddFriendEvent(delegate
		{
			OtherGarageController.AddFriend();
		});
		this.view.btnsView.SetUnFriendEvent(delegate
		{
			OtherGarageController.UnFriend(delegate
			{
				this.view.btnsView.AnimAddButtonToDelete();
			});
		});
		this.view.infoView.avatar.SetAvatarID((int)OtherGarageController.userProfile.AvatarId, OtherGarageController.userProfile.UserId, OtherGarageController.userProfile.AvatarUrl, false);
		this.view.infoView.name = OtherGarageController.userProfile.Name;
		CarProfile displayCar = GarageController.displayCar;
		// The stored T is shown one higher, so a T of 0 appears as 1.
		this.view.carInfoPanel.SetCarInfo(displayCar.Constant.logoName, displayCar.Constant.shortName, (int)displayCar.T + 1, (int)displayCar.score);
		this.OnPraiseCountUpdate(GarageController.displayCar.praiseCount);
	}

	private void OnDestroy()
	{
		OtherGarageController.delegateOnPraiseCountUpdate -= new Action<int>(this.OnPraiseCountUpdate);
		GaragePageController.delegateOnPageChange -= new Action<GaragePageController.PageType, GaragePageController.PageType>(this.OnPageChanged);
	}

	private void OnPraiseCountUpdate(int count)
	{
		this.view.btnsView.appreciateCount = count;
	}

	private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		// Leaving and entering are checked separately, so a change from Friend to Friend hides the
		// view and then shows it again.
		GaragePageController.PageType pageType = from;
		if (pageType == GaragePageController.PageType.Friend)
		{
			this.view.Hide();
		}
		pageType = to;
		if (pageType == GaragePageController.PageType.Friend)
		{
			this.view.Show();
			// Add friend is shown only when the profile belongs to someone else who is not yet a
			// friend, and unfriend only for a friend, so at most one of the two is visible.
			this.view.btnsView.isAddFriendVisible = (UserProfile.userId != OtherGarageController.userProfile.UserId && !SocialController.IsFriend(OtherGarageController.userProfile.UserId));
			this.view.btnsView.isUnfriendVisible = SocialController.IsFriend(OtherGarageController.userProfile.UserId);
		}
	}

	public FriendGarageView view
	{
		get
		{
			return base.GetComponent<FriendGarageView>();
		}
	}

	public static FriendGarageControl Load()
	{
		return FriendGarageView.Load().gameObject.AddComponent<FriendGarageControl>();
	}
}
