/*
 * Keeps a garage profile badge showing the local player's avatar, name and VIP level, and opens a
 * full profile on click. Start pushes the current values once, and UserProfile change events
 * update them afterward. Switching to the Friend page drops those subscriptions and shows
 * OtherGarageController.userProfile instead, so from then on local changes no longer reach the
 * badge. A click goes to the ProfileView page in the Garage scene and otherwise opens that other
 * user's profile dialog.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageUserProfileBinding : BaseMonoBehaviour {
	GarageUserProfileView _userProfileView;

	// Use this for initialization
	void Awake () {
		_userProfileView = GetComponent<GarageUserProfileView>();
		RegisterDelegate();
		GaragePageController.delegateOnPageChange += OnPageChanged;

		touchableObject.SetDownEvent(() => {
			return true;
		});
		touchableObject.SetClickEvent(() => {
			AudioController.Play("close");
			if (SceneController.current == SceneController.Type.Garage) {
				GaragePageController.ToPage(GaragePageController.PageType.ProfileView);
			} else {
				ProfileViewController.LoadPlayerProfileDialog(OtherGarageController.userProfile.UserId);
			}
		});
	}

	void Start () {
		OnAvatarUpdate(UserProfile.avatarId);
		OnDisplayNameUpdate(UserProfile.displayName);
		OnVipLevelUpdate(UserProfile.vipLevel);
	}

	void OnDestroy() {
		UnregisterDelegate();
		GaragePageController.delegateOnPageChange -= OnPageChanged;
	}

	void RegisterDelegate() {
		UserProfile.delegateOnAvatarChange += OnAvatarUpdate;
		UserProfile.delegateOnNameChange += OnDisplayNameUpdate;
		UserProfile.delegateOnVIPLevelUpdate += OnVipLevelUpdate;
	}

	void UnregisterDelegate() {
		UserProfile.delegateOnAvatarChange -= OnAvatarUpdate;
		UserProfile.delegateOnNameChange -= OnDisplayNameUpdate;
		UserProfile.delegateOnVIPLevelUpdate -= OnVipLevelUpdate;
	}

	void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to) {
		if (to == GaragePageController.PageType.Friend) {
			UnregisterDelegate();
			UserInfo info = OtherGarageController.userProfile;
			_userProfileView.avatarView.SetAvatarID((int)info.AvatarId, info.UserId, info.AvatarUrl, false);
			_userProfileView.avatarView.vipLevel = info.VIPLevel;
			_userProfileView.nameView.SetName(info.Name, info.VIPLevel);
		}
	}

	void OnAvatarUpdate(int avatarID) {
		_userProfileView.avatarView.SetAvatarID(avatarID);
	}

	void OnDisplayNameUpdate(string name) {
		// The name view also needs the VIP level, so it is read from UserProfile here.
		_userProfileView.nameView.SetName(name, UserProfile.vipLevel);
	}

	void OnVipLevelUpdate(int vipLevel) {
		_userProfileView.avatarView.vipLevel = vipLevel;
	}
}
