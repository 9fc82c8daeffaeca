/*
 * Shows one tool icon that can be bought in a 3v3 race. The icon's size and whether it can be
 * touched depend on whether it is the player's own, and an unowned tool is greyed out, with an add
 * button on the player's own icon only. The owned setter reads _isSelf, so isSelf must be set
 * before owned for the add button to come out right.
 */
using UnityEngine;

public class Race3v3ToolBuyItem : MonoBehaviour
{
    [SerializeField]
    private GameObject _addButton;
    
    [SerializeField]
    private Sprite _icon;
    
    private bool _isSelf;
    
    public TextureRegion icon
    {
        set { _icon.SetImageRegion(value); }
    }
    
    public bool isSelf
    {
        set
        {
            // Stored for the owned setter, which shows the add button only on the player's own
            // item.
            _isSelf = value;
            // Only the player's own icon can be touched, and it is drawn larger, at scale 0.35
            // against 0.25.
            _icon.touchableObject.isTouchAble = value;
            if (value)
            {
                _icon.transform.localScale = new Vector3(0.35f, 0.35f, 1);
            }
            else
            {
                _icon.transform.localScale = new Vector3(0.25f, 0.25f, 1);
            }
        }
    }
    
    public bool owned
    {
        set
        {
            // Hidden first, so it stays hidden for owned items and for other players' items.
            _addButton.SetActive(false);
            if (!value)
            {
                _icon.ChangeShaderTo("DragRacing/GreyScale");
                if (_isSelf)
                {
                    _addButton.SetActive(true);
                }
            }
            else
            {
                _icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
        }
    }
    
    public void SetClickEvent(System.Action action)
    {
        _icon.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action.Invoke();
            }
        });
    }
}
