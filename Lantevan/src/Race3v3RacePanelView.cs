/*
 * Controls the 3v3 race panel. Two VS info panels are created lazily from one prefab: the self
 * panel goes under the upper wrapper and the opponent panel under the bottom wrapper. Awake reads
 * both properties, so both instances exist before Show uses their backing fields directly. The
 * race and item buttons get click handlers that ignore a null action. Show activates the panel,
 * raises onShow and plays a staged entrance: the main UI rises, both info panels slide in from the
 * sides, and the VS mark can pop in.
 */
using UnityEngine;
using System.Collections;

public class Race3v3RacePanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject _PrefabPlayerInfoPanelView;
    [SerializeField]
    private Transform _upWrapper;
    [SerializeField]
    private Transform _bottomWrapper;
    [SerializeField]
    private GameObject _mainUI;
    [SerializeField]
    GameObject _vsUI;
    [SerializeField]
    private CommonButtonWithMask _itemButton;
    [SerializeField]
    private CommonButtonWithMask _raceButon;
    [SerializeField]
    private NativeTextSprite _oilCost;
    public event System.Action onShow;

    void Awake()
    {
        myInfoPanel.transform.parent = _upWrapper;
        myInfoPanel.transform.localPosition = Vector3.zero;

        oppInfoPanel.transform.parent = _bottomWrapper;
        oppInfoPanel.transform.localPosition = Vector3.zero;
    }

    private Race3v3PlayerVSInfoPanelView _myInfoPanel;
    /// <summary>
    /// Created on first access from the shared prefab with isSelf true; later reads return the same
    /// instance.
    /// </summary>
    public Race3v3PlayerVSInfoPanelView myInfoPanel
    {
        get
        {
            if (_myInfoPanel == null)
            {
                _myInfoPanel = (Instantiate(_PrefabPlayerInfoPanelView) as GameObject).GetComponent<Race3v3PlayerVSInfoPanelView>();
                _myInfoPanel.isSelf = true;
            }
            return _myInfoPanel;
        }
    }

    private Race3v3PlayerVSInfoPanelView _oppInfoPanel;
    /// <summary>
    /// Same prefab as myInfoPanel, but with isSelf false; it is also built only once.
    /// </summary>
    public Race3v3PlayerVSInfoPanelView oppInfoPanel
    {
        get
        {
            if (_oppInfoPanel == null)
            {
                _oppInfoPanel = (Instantiate(_PrefabPlayerInfoPanelView) as GameObject).GetComponent<Race3v3PlayerVSInfoPanelView>();
                _oppInfoPanel.isSelf = false;
            }
            return _oppInfoPanel;
        }
    }

    public void SetRaceEvent(System.Action action)
    {
        // The action is captured in a wrapper, so a null action gives a click handler that does
        // nothing instead of throwing.
        _raceButon.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public void SetItemEvent(System.Action action)
    {
        _itemButton.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public int oilCost
    {
        set
        {
            // The cost is shown as a negative number: a value of 5 displays "-5".
            _oilCost.text = "-" + value;
        }
    }

    public void Show(bool needVs)
    {
        gameObject.SetActive(true);
        if (onShow != null)
        {
            onShow();
        }

        _mainUI.transform.localPosition = new Vector3(0, -9, -1);
        // The main UI starts 600 units below its place and rises to the origin in 0.2 s.
        _mainUI.transform.localPosition = new Vector3(0, -600, 0);
        _myInfoPanel.transform.localPosition = new Vector3(-600, 0, 0);
        _oppInfoPanel.transform.localPosition = new Vector3(600, 0, 0);
        iTween.MoveTo(_mainUI, iTween.Hash("islocal", true, "position", new Vector3(0, 0, 0), "time", 0.2f));
        // The 0.2 s delay equals the main UI's travel time, so both side panels start as it
        // arrives. They come in from x -600 and x 600 over 0.27 s.
        iTween.MoveTo(_myInfoPanel.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 0, 0), "time", 0.27f, "delay", 0.2f));
        iTween.MoveTo(_oppInfoPanel.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 0, 0), "time", 0.27f, "delay", 0.2f));
        if (needVs)
        {
            StartCoroutine(ShowVS());
        }
    }

    IEnumerator ShowVS()
    {
        // The VS mark stays hidden for the first 0.4 s. It then appears at three times its size
        // and shrinks to normal over 0.2 s with an elastic overshoot.
        _vsUI.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        _vsUI.SetActive(true);
        _vsUI.transform.localScale = new Vector3(3, 3, 1);
        iTween.ScaleTo(_vsUI, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void QuickHide()
    {
        gameObject.SetActive(false);
    }

    public void HighLightRaceBt()
    {
        // Each call adds another flashing TutorialBehaviour to the race button.
        _raceButon.gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
    }
}
