using System;
using UnityEngine;

/// <summary>
/// The game's side of the Facebook SDK: sign-in for account binding, the page like and friend
/// invites. Whether a player is signed in is the SDK's answer alone.
/// </summary>
public static class FacebookController
{
	private const string LoginScope = "email,publish_actions";

	/// <summary>
	/// onSuccess runs once the SDK reports the player signed in (FB.UserId is then set); a failed or
	/// cancelled sign-in passes the SDK's result to onError.
	/// </summary>
	public static void LoginFacebook(Action onSuccess, Action<FBResult> onError)
	{
		if (!FB.IsInitialized)
		{
			FB.Init(() => LoginFacebook(onSuccess, onError));
			return;
		}
		if (FB.IsLoggedIn)
		{
			onSuccess();
			return;
		}
		FB.Login(LoginScope, result =>
		{
			if (FB.IsLoggedIn)
			{
				onSuccess();
			}
			else if (onError != null)
			{
				onError(result);
			}
		});
	}

	/// <summary>
	/// Opens the game's page for the player to like; the caller's reward follows once it is open.
	/// </summary>
	public static void Like(string pageID, string pageURL, Action onOpened)
	{
		Application.OpenURL(string.IsNullOrEmpty(pageURL) ? "https://www.facebook.com/" + pageID : pageURL);
		if (onOpened != null)
		{
			onOpened();
		}
	}

	/// <summary>
	/// Asks the signed-in player's friends to join; without a sign-in nothing is sent.
	/// </summary>
	public static void InviteFriend()
	{
		LoginFacebook(() =>
		{
			FB.AppRequest(StringConfig.GetString("FriendAddFacebookFriends"), null, null, null);
		}, null);
	}
}
