/*
 * Shows text on a child named "Description", found in Awake, from either a string or an int.
 */
using UnityEngine;

public class WorldMapDesPanelItem : MonoBehaviour
{
    private NativeTextSprite _textDescription;
    void Awake()
    {
        _textDescription = transform.Find("Description").GetComponent<NativeTextSprite>();
    }
    public string Description
    {
        set
        {
            _textDescription.text = value;
        }
    }
    public int Count
    {
        set
        {
            _textDescription.text = value + string.Empty;
        }
    }
}
