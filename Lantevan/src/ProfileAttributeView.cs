/*
 * One row in the profile's middle column: setting icon swaps the sprite region, and setting
 * content updates the text and refits its scale.
 */
using UnityEngine;

public class ProfileAttributeView : MonoBehaviour {

    [SerializeField]
    Sprite _icon;
    [SerializeField]
    NativeTextSprite _content;
	
    public TextureRegion icon
    {
        set{
            _icon.SetImageRegion(value);
        }
    }

    public string content
    {
        set
        {
            _content.text = value;
            _content.GetComponent<TextScaleFit>().Fit();
        }
    }
}
