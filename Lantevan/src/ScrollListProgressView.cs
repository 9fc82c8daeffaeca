/*
 * Shows a progress light beside a portrait scroll list while it is being dragged. The light is
 * made lazily from a prefab and parented here. Awake places and hides it, then hooks the scroll's
 * touch-start, progress and stop events to size and show it, move it, and hide it.
 */
using UnityEngine;
using XLayouts;

public class ScrollListProgressView : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private GameObject PrefabListPregressLight;
    [SerializeField]
    private XPortraitScroll _scroll;
    [SerializeField]
    private Vector3 _localPosition;

    private ListProgressLightView _listProgressLight;
    #endregion

    #region MonoBehaviour
    #endregion

    #region Public Methods

    #endregion

    #region Properties
    /// <summary>
    /// Creates the light on first access, parents it under this object and sets portrait mode;
    /// later reads return the same instance.
    /// </summary>
    public ListProgressLightView listProgressLight
    {
        get
        {
            if (_listProgressLight == null)
            {
                _listProgressLight = (Instantiate(PrefabListPregressLight) as GameObject).GetComponent<ListProgressLightView>();
                _listProgressLight.transform.parent = transform;
                _listProgressLight.isLandscape = false;
            }
            return _listProgressLight;
        }
    }
    #endregion

    void Awake()
    {
        listProgressLight.transform.localPosition = _localPosition;
        listProgressLight.gameObject.SetActive(false);

        // On each drag start the light's length is reset to the scroll's current height, so a list
        // resized between drags is measured again.
        _scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (TouchWrapper w) =>
            {
                listProgressLight.SetLenth(_scroll.localSize.y);
                listProgressLight.Show();
            };

        _scroll.delegateOnProgressChange += (float progress) =>
        {
            listProgressLight.SetProgress(progress);
        };
        _scroll.delegateOnMoveStop += (float progress) =>
        {
            listProgressLight.Hide();
        };
    }

    /// <summary>
    /// Stores the position too, so it matches _localPosition used by Awake.
    /// </summary>
    public void SetLocalPosition(Vector3 p)
    {
        _localPosition = p;
        listProgressLight.transform.localPosition = _localPosition;
    }
}
