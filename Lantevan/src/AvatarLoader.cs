/*
 * Loads an avatar image into this object's sprite only while it is on screen, with a loading
 * circle shown during the load. SetAvatarID stores the avatar ID, user ID and URL, and loads at
 * once if the renderer is visible. Otherwise OnBecameVisible loads later, and OnBecameInvisible
 * clears the image but keeps the stored IDs, so the avatar reloads when it comes back. The load
 * callback sizes the image and reapplies the clip and grey shaders through BroadcastMessage.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
public class AvatarLoader : BaseMonoBehaviour
{
    public GameObject PrefabLoadingCircle;

    public bool isGray = false;

    private int _avatarID = 0;
    private int _userID;
    private string _avatarURL;
    private LoadingCircle _loadingCircle;
    private bool _isClip;

    void Awake()
    {
        // The circle is created once per loader, parented here, placed one unit toward negative z
        // and given unit local scale.
        _loadingCircle = (Instantiate(PrefabLoadingCircle) as GameObject).GetComponent<LoadingCircle>();
        _loadingCircle.transform.parent = transform;
        _loadingCircle.transform.localPosition = new Vector3(0f, 0f, -1f);
        _loadingCircle.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void SetToNull()
    {
        _avatarID = 0;
        sprite.SetImageRegionToNull();
    }

    public int avatarID
    {
        get
        {
            return _avatarID;
        }
    }

    public int userID
    {
        get
        {
            return _userID;
        }
    }

    public string avatarURL
    {
        get
        {
            return _avatarURL;
        }
    }

    public void SetAvatarID(int avatarID, int userID, string avatarURL)
    {
        // The sbyte cast keeps only the low byte, so -1 stays -1 and values above 127 wrap to
        // negative numbers.
        this._avatarID = (sbyte)avatarID;
        this._userID = userID;
        this._avatarURL = avatarURL;

        if (renderer.isVisible)
        {
            LoadAvatar();
        }
    }

    public LoadingCircle loadingCircle
    {
        get
        {
            return _loadingCircle;
        }
    }

    private void LoadAvatar()
    {
        _loadingCircle.Show();
        // An avatar ID of -1 loads by user ID and URL; any other ID loads a default avatar with
        // that ID.
        if (_avatarID == -1)
        {
            AvatarImagesManager.LoadByUserID(_userID, _avatarURL, (TextureRegion pImage) =>
            {
                if (_loadingCircle != null)
                {
                    _loadingCircle.Hide();
                }

                if (pImage == null) return;
                // Unity reports a destroyed object as equal to null, so a callback that arrives
                // after this loader is destroyed stops here.
                if (this == null) return;
                if (sprite == null) return;

                sprite.SetImageRegion(pImage);
                // The ratio 109 / width is applied to both axes, so the image keeps its aspect
                // ratio while its width sets the scale.
                float ratio = 109 / pImage.width;
                sprite.meshWrapper.ScaleFactor = new Vector2(ratio, ratio);

                // Setting clip to true again broadcasts the clipping shader to the newly assigned
                // image.
                if (clip)
                    clip = true;

                // Grey mode replaces that shader with a greyscale one, using the z-greater variant
                // when clipped.
                if (isGray)
                {
                    if (clip)
                        BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
                    else
                        BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                }
            });
        }
        else
        {
            AvatarImagesManager.LoadDefaultAvatarAsync(_avatarID, (image) =>
                {
                    if (_loadingCircle != null)
                    {
                        _loadingCircle.Hide();
                    }

                    if (this == null) return;
                    if (sprite == null) return;

                    sprite.SetImageRegion(image);
                    float ratio = 109 / image.width;
                    sprite.meshWrapper.ScaleFactor = new Vector2(ratio, ratio);

                    if (clip)
                        clip = true;

                    if (isGray)
                    {
                        if (clip)
                            BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
                        else
                            BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                    }
                });
        }
    }

    private void UnloadAvatar()
    {
        sprite.SetImageRegionToNull();
    }

    private void OnBecameVisible()
    {
        LoadAvatar();
    }

    private void OnBecameInvisible()
    {
        UnloadAvatar();
    }

    public bool clip
    {
        get
        {
            return _isClip;
        }
        set
        {
            if (value)
            {
                // BroadcastMessage reaches this object and its children, and DontRequireReceiver
                // lets objects without ChangeShaderTo ignore it.
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
            }

            _isClip = value;
        }
    }
}
