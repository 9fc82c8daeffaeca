/*
 * Holds the single instance of the rank racing screen, created on demand from a prefab and kept in
 * a static field. Awake adds the props panel, whose Go action plays an oil effect and then starts
 * the race. Show slides the screen in from above and refreshes the list's touch clip bounds when
 * the slide ends.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol;

public class DailyRankUI : MonoBehaviour
{
    private TopBarNew _topBar;

    [SerializeField]
    private DailyRankPanelView _panel;

    public GameObject PrefabPropsPanel;
    private DailyRankPropsPanelView _propPanel;

    public DailyRankPanelView rankPanel
    {
        get
        {
            return _panel;
        }
    }

    public DailyRankPropsPanelView propsPanel
    {
        get
        {
            return _propPanel;
        }
    }

    private string _racingUUID;

    private static DailyRankUI _instance;

    private void Awake()
    {
        _propPanel = ((GameObject)Instantiate(PrefabPropsPanel)).GetComponent<DailyRankPropsPanelView>();
        _propPanel.transform.parent = transform;
        // Placed 2 units in front of this object's origin on z.
        _propPanel.transform.localPosition = new Vector3(0, 0, 0 - 2);

        _propPanel.SetGoEvent(delegate
            {
                // The race starts only in the callback, after the effect has run.
                EffectManager.PlayOilEffect(delegate
                {
                    DailyRankController.StartRacing();
                });
            });
    }
 
    public void Show()
    {
        gameObject.SetActive(true);

        // Stops any running tween first, so calling Show again restarts the slide from the top
        // instead of stacking movements.
        iTween.Stop(gameObject);
        gameObject.transform.localPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 1500, -10));
        // OnShowComplete is called by name when the half-second slide finishes.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, -10), "time", 0.5f, "islocal", true, "oncomplete", "OnShowComplete"));
    }

    private void OnShowComplete()
    {
        // Touch clip bounds are recomputed after the move, because the list's children have
        // changed position on screen.
        _panel.dailyRankList.container.UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public static DailyRankUI Load()
    {
        // Unity's null check also covers a destroyed instance, so in that case the prefab is
        // loaded again.
        if (_instance == null)
        {
            _instance = ((GameObject)Instantiate(UIPrefabManager.Load("Rank/RankRacingUI"))).GetComponent<DailyRankUI>();
            _instance.transform.localPosition = new Vector3(0f, 0f, -10f);
        }

        return _instance;
    }

    public static void ShowView()
    {
        Load().Show();
    }

    public static void HideView()
    {
        Load().Hide();
    }
}
