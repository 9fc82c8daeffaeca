/*
 * Sets a localized invite caption limited to 200 width and makes the button play a click sound,
 * then open the Facebook friend invite.
 */
using UnityEngine;

public class InviteFriendItemView : MonoBehaviour
{
		
	[SerializeField]
	private CommonButton _inviteButton;
	
	[SerializeField]
	private NativeTextSprite _des;
	
		
	private void Awake()
	{
		_des.SetTextWithLimitWidth(StringConfig.GetString("FriendAddFacebookFriends"),200.0f);
	}
	
	private void Start()
	{
		_inviteButton.touchableObject.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			FacebookController.InviteFriend();
		});
	}
	
	/// <summary>
	/// Hands a touch release to the invite button's touchable object.
	/// </summary>
	private void NotifyTouchUp(TouchWrapper w)
	{
		_inviteButton.touchableObject.NotifyUp(w);
	}
}
