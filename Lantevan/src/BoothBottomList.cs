/*
 * Builds a row of six car-list tabs at startup and keeps exactly one of them selected. A car
 * picked in any tab is recorded as BoothController.displayCarID. On Awake the row selects the tab
 * whose index equals the displayed car's T value, or tab 0 when no car is found. Show and Hide
 * slide the row in and out. In Start and after the show tween, each tab refreshes its children's
 * touch clip bounds.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol;

public class BoothBottomList : BaseMonoBehaviour
{
    public GameObject PrefabTab;

    private BoothListTab[] tabs = new BoothListTab[6];

    /// <summary>
    /// Set by the latest Awake. The static isVisible setter acts on it and does nothing before any
    /// instance exists.
    /// </summary>
    private static BoothBottomList _instance;

    private void Awake()
    {
        _instance = this;

        // Init Tabs
        for (int i = 0; i < 6; i++)
        {
            tabs[i] = (Instantiate(PrefabTab) as GameObject).GetComponent<BoothListTab>();
            tabs[i].transform.parent = transform;
            tabs[i].Initialize(i, OnItemSelected);
            // Copies i so each click handler selects its own tab rather than one shared loop
            // value.
            int idx = i;
            tabs[i].touchableObject.SetClickEvent(() =>
            {
                SelectTab(idx);
            });
        }

        //select tab 
        CarDataObject displayCar = GameConfig.Instance.CarCollection.FindByID(BoothController.displayCarID);
        if (displayCar == null)
        {
            SelectTab(0);
        }
        else
        {
            // T is used directly as the tab index, so a value outside 0–5 leaves every tab
            // unselected.
            SelectTab(displayCar.T);
        }

        // steal clicking event
        touchableObject.SetDownEvent(() => { return true; });
    }

    void Start()
    {
        for (int i = 0; i < 6; i++)
        {
            tabs[i].UpdateChildrensTouchClipBounds();
        }
    }

    #region Show & Hide
    public void Show()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, 42, -1.5f),
            "time", 0.5f,
            "oncomplete", "OnShowEnd"
            ));
    }

    /// <summary>
    /// The bounds are refreshed when the tween ends, once the row sits at its final position.
    /// </summary>
    void OnShowEnd()
    {
        for (int i = 0; i < 6; i++)
        {
            tabs[i].UpdateChildrensTouchClipBounds();
        }
    }

    public void Hide()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, -88, -1.5f),
            "time", 0.5f
            ));
    }
    #endregion

    // Functions 
    public int tabCount
    {
        get
        {
            return tabs.Length;
        }
    }

    public BoothListTab GetTab(int index)
    {
        return tabs[index];
    }

    #region private functions
    void OnItemSelected(CarDataObject cardata)
    {
        BoothController.displayCarID = cardata.id;
    }

    /// <summary>
    /// Selects the tab at index and unselects all others, so an out-of-range index unselects every
    /// tab.
    /// </summary>
    void SelectTab(int index)
    {
        for (int i = 0; i < 6; i++)
        {
            if (i == index)
            {
                tabs[i].Select();
            }
            else
            {
                tabs[i].UnSelect();
            }
        }
    }
    #endregion
    public static bool isVisible
    {
        set
        {
            if (_instance != null)
            {
                _instance.gameObject.SetActive(value);
            }
        }
    }
}
