/*
 * Shows a club logo on the sprite, chosen by id; a negative id clears the image.
 */
using UnityEngine;

public class ClubLogoView : BaseMonoBehaviour {

	private int _clubLogoID = -1;
	public int clubLogoID{
		set{
            _clubLogoID = value;

            if (value < 0)
            {
                sprite.SetImageRegionToNull();
            }
            else
            {
                // For example, id 3 loads "clubLogo_3".
                sprite.SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
                // clip must be set before clubLogoID, because the shader only changes when an id
                // is assigned.
                if (clip)
                {
                    sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
                }
            }
		}
        get
        {
            return _clubLogoID;
        }
	}
    public bool clip = false;
}
