/*
 * Shows one selectable avatar tile. SetAvatarID stores the ID, shows the loading circle and starts
 * an asynchronous load whose callback hides the circle and draws the image. An ID of -1 loads the
 * current user's own avatar from their profile URL, and any other ID loads a built-in default
 * avatar.
 */
using UnityEngine;

public class AvatarPickerItemView : UIContainerItem
{
	[SerializeField]
	private Sprite      _avatar;
	
	private int         _avatarID;
	public int avatarID
	{
		get{
			return _avatarID;
		}
	}

    [SerializeField]
    private LoadingCircle _loadingCircle;
	
	void Awake()
	{
        _loadingCircle.Hide();
	}
	
	public void SetAvatarID(int avatarID)
	{
        _avatarID = avatarID;
        _loadingCircle.Show();

		if (avatarID == -1)
		{
            AvatarImagesManager.LoadByUserID(UserProfile.userId, UserProfile.avatarURL, delegate(TextureRegion pImage)
            {
                // Unity's overloaded equality makes this true once the component has been
                // destroyed, so a load that finishes after the tile is gone returns without
                // touching destroyed objects.
                if (this == null)
                {
                    return;
                }

                _loadingCircle.Hide();
                _avatar.SetImageRegion(pImage);
            });
		}
		else
		{
            AvatarImagesManager.LoadDefaultAvatarAsync(avatarID, delegate(TextureRegion image)
            {
                if (this == null)
                {
                    return;
                }

                _loadingCircle.Hide();
				_avatar.SetImageRegion(image);
            });
		}
	}

	public override Vector2 size {
		get {
			return new Vector2(136, 136);
		}
	}
}
