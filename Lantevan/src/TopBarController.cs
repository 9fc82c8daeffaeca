/*
 * Holds two lazily created, shared top bar instances, each instantiated from a common prefab the
 * first time its property is read. isTopBarNull tells whether the newer bar has been made, without
 * creating it.
 */
using UnityEngine;

public class TopBarController
{
    #region Variables
    private static TopBarControl _topBarNew;
    private static TopBar _topBar;
    #endregion

    #region Properties
    public static TopBarControl topBarNew
    {
        get
        {
            // Created on first read and reused after; TopBarControl is added to the copy at run
            // time.
            if (_topBarNew == null)
            {
                var prefab = UIPrefabManager.Load("Commons/TopBarNew", true, true);
                _topBarNew = (Object.Instantiate(prefab) as GameObject).AddComponent<TopBarControl>();
            }
            return _topBarNew;
        }
    }

    /// <summary>
    /// The older top bar of the world map and training screens, built like topBarNew.
    /// </summary>
    public static TopBar Instance
    {
        get
        {
            if (_topBar == null)
            {
                var prefab = UIPrefabManager.Load("Commons/TopBar", true, true);
                // Uses GetComponent, so the prefab must already carry a TopBar component.
                _topBar = (Object.Instantiate(prefab) as GameObject).GetComponent<TopBar>();
            }
            return _topBar;
        }
    }

    public static bool isTopBarNull
    {
        get
        {
            // Reports only the newer bar; the older TopBar instance is not checked.
            return _topBarNew == null;
        }
    }
    #endregion
}
