using UnityEngine;

/// <summary>
/// The board that stands by a car on the start line: brand, model, logo, tier and score, the race
/// tools it brings, and a mark on the player's own board.
/// </summary>
public class CarInfoBoard : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _brand;
    [SerializeField]
    private NativeTextSprite _type;
    [SerializeField]
    private BrandLogoView _logo;
    [SerializeField]
    private TPanelView _tPanel;
    /// <summary>
    /// One icon per tool, indexed by ToolType value.
    /// </summary>
    [SerializeField]
    private GameObject[] _toolIcons;
    [SerializeField]
    private GameObject _mineMark;

    public string brand { set { _brand.text = value; } }

    public string type { set { _type.text = value; } }

    public string logoName { set { _logo.logoName = value; } }

    public TPanelView tPanel { get { return _tPanel; } }

    /// <summary>
    /// No tools (null) shows no icon.
    /// </summary>
    public void SetToolsInfo(ToolsInfo tools)
    {
        for (int i = 0; i < _toolIcons.Length; i++)
        {
            _toolIcons[i].SetActive(tools != null && tools.GetSet().Contains((Lantevan.JallaBex.Protocol.Common.ToolType)i));
        }
    }

    public void Show(Vector3 position, bool isMine)
    {
        transform.position = position;
        _mineMark.SetActive(isMine);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
