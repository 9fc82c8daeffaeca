/*
 * Shows a VIP frame with a row of level dots. Setting vipLevel picks the frame image and the dot
 * image from the level, shows as many dots as the level, and gives the frame and the dots the
 * shader for the current clip mode. isClip switches the frame's shader at once and stores the
 * mode, which later vipLevel sets then read.
 */
using UnityEngine;

public class AvatarFrameView : BaseMonoBehaviour
{
    /// <summary>
    /// Frame images indexed by VIP tier; index 0 is the plain frame, used for level 0 and for
    /// levels past the last tier.
    /// </summary>
    public TextureRegion[] ImageFrames;
    public TextureRegion[] ImageLevelPoints;

    [SerializeField]
    Sprite[] _levelPoints;

    private bool _isClip;

    public int vipLevel
    {
        set
        {
            // Stays null for level 0 and for levels above 6, so in those cases the dots get no
            // image.
            TextureRegion imageRegion = null;
            // Levels pair into tiers by (value - 1) / 2: levels 1–2 use frame 1 and dot image 0,
            // 3–4 use frame 2 and dot image 1, and 5–6 use frame 3 and dot image 2. For example,
            // level 4 gives (4 - 1) / 2 = 1.
            if (value == 0)
            {
                sprite.SetImageRegion(ImageFrames[0]);
            }
            else if ((value - 1) / 2 == 0)
            {
                sprite.SetImageRegion(ImageFrames[1]);
                imageRegion = ImageLevelPoints[0];
            }
            else if ((value - 1) / 2 == 1)
            {
                sprite.SetImageRegion(ImageFrames[2]);
                imageRegion = ImageLevelPoints[1];
            }
            else if ((value - 1) / 2 == 2)
            {
                sprite.SetImageRegion(ImageFrames[3]);
                imageRegion = ImageLevelPoints[2];
            }
            else
            {
                sprite.SetImageRegion(ImageFrames[0]);
            }

            if (isClip)
            {
                sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
            }
            else
            {
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }

            for (int i = 0; i < _levelPoints.Length; i++)
            {
                // Dot i is visible only when i < value, so level 4 shows the first four dots and
                // level 0 hides them all.
                _levelPoints[i].gameObject.SetActive(i < value);
                _levelPoints[i].SetImageRegion(imageRegion);

                if (isClip)
                {
                    _levelPoints[i].ChangeShaderTo("Lantevan2D/TransColorZGreater");
                }
                else
                {
                    _levelPoints[i].ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                }
            }
        }
    }

    public bool isClip
    {
        get
        {
            return _isClip;
        }
        set
        {
            if (value)
            {
                sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");

                for (int i = 0; i < _levelPoints.Length; i++)
                {
                    if (isClip)
                    {
                        _levelPoints[i].ChangeShaderTo("Lantevan2D/TransColorZGreater");
                    }
                }
            }
            else
            {
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");

                for (int i = 0; i < _levelPoints.Length; i++)
                {
                    if (isClip)
                    {
                        _levelPoints[i].ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    }
                }
            }

            _isClip = value;
        }
    }
}
