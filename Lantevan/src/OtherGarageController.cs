using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The garage of another player being visited: who owns it, and the likes, friend request and
/// unfriend the visitor can send from there.
/// </summary>
public static class OtherGarageController
{
	private static ResponseOtherGarage _garage;

	public static event Action<int> delegateOnPraiseCountUpdate;

	public static UserInfo userProfile
	{
		get { return _garage.User; }
	}

	public static void InitFrom(ResponseOtherGarage garage)
	{
		_garage = garage;
	}

	/// <summary>
	/// Likes the car on show; the server answers with its new like count.
	/// </summary>
	public static void PraiseCar()
	{
		CarInfo car = _garage.EquipedCar;
		DialogManager.ShowNetworking();
		DRNetwork.RequestPraiseCar(userProfile.UserId, car.Uuid, rsp =>
		{
			DialogManager.HideNetworking();
			if (rsp == null)
			{
				return;
			}
			car.PraiseNum = rsp.PraiseNum;
			if (delegateOnPraiseCountUpdate != null)
			{
				delegateOnPraiseCountUpdate(rsp.PraiseNum);
			}
		});
	}

	public static void AddFriend()
	{
		SocialController.RequestAddFriend(userProfile.UserId);
	}

	public static void UnFriend(Action onDone)
	{
		SocialController.RequestRemoveFriend(userProfile.UserId, onDone);
	}
}
