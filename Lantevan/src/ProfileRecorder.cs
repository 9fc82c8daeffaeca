/*
 * One stat row in the profile's right column, holding a label and a record value. Both text
 * setters refit their scale, and recordColor tints only the value.
 */
using UnityEngine;

public class ProfileRecorder : UIContainerItem
{

    [SerializeField]
    NativeTextSprite _name;
    [SerializeField]
    NativeTextSprite _record;

    public string displayName
    {
        set
        {
            _name.text = value;
            _name.GetComponent<TextScaleFit>().Fit();
        }
    }

    public string record
    {
        set
        {
            _record.text = value.ToString();
            _record.GetComponent<TextScaleFit>().Fit();
        }
    }

    public Color recordColor
    {
        set
        {
            _record.textMesh.Color = value;
        }
    }

    /// <summary>
    /// Fixed 250 by 35 size reported to the container.
    /// </summary>
    public override Vector2 size
    {
        get { return new Vector2(250, 35); }
    }

}
