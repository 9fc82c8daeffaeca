/*
 * Owns the three race info panels and the unlock panel, creating each from its prefab on first
 * access as a child of this object. ShowInfoPanelByType swaps the visible panel through a
 * coroutine that hides the previous type, waits 0.4 s and shows the new one. Show and Hide go
 * through RaceInfoCommonPanelView components added to each panel. Hide deactivates all panels and
 * cancels any pending switch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CareerInfoPanelAssemblyView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabCareerInfoPanel = null;

    [SerializeField]
    private GameObject PrefabRandomInfoPanel = null;

    [SerializeField]
    private GameObject PrefabTasteInfoPanel = null;

    [SerializeField]
    private GameObject PrefabUnlockView=null;

    private CareerInfoPanelView _careerInfoPanelView = null;
    private RandomRaceInfoPanelView _randomRaceInfoView = null;
    private TasteRaceInfoPanelView _tasteRaceInfoView = null;

    private CareerUnlockPanelView _unlockPanelView = null;

    private void Awake()
    {
        // Reading the three properties here creates all three panels at startup and sets their
        // local z to -10.
        careerInfoPanelView.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        randomInfoPanelView.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        tasteInfoPanelView.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
    }

    /// <summary>
    /// Starts as CareerNPC, so the first request for CareerNPC shows at once, without the delay.
    /// </summary>
    private CareerRaceType _selectType = CareerRaceType.CareerNPC;

    private Dictionary<CareerRaceType, RaceInfoCommonPanelView> _rightPanelMap = new Dictionary<CareerRaceType, RaceInfoCommonPanelView>();


    public Dictionary<CareerRaceType, RaceInfoCommonPanelView> rightPanelMap
    {
        get
        {
            // Filled on first read only. It adds a RaceInfoCommonPanelView to each panel object,
            // so reading it also creates any panel not yet made.
            if (_rightPanelMap.Count == 0)
            {
                _rightPanelMap.Add(CareerRaceType.CareerNPC, careerInfoPanelView.gameObject.AddComponent<RaceInfoCommonPanelView>());
                _rightPanelMap.Add(CareerRaceType.RandomRace, randomInfoPanelView.gameObject.AddComponent<RaceInfoCommonPanelView>());
                _rightPanelMap.Add(CareerRaceType.TasteRace, tasteInfoPanelView.gameObject.AddComponent<RaceInfoCommonPanelView>());
            }
            return _rightPanelMap;
        }
    }

    public CareerUnlockPanelView unlockPanelView
    {
        get
        {
            if(_unlockPanelView == null)
            {
                // Placed at the position the unlock panel reports through GetLocalPos; unlike the
                // info panels, it is not deactivated here.
                _unlockPanelView = (Instantiate(PrefabUnlockView) as GameObject).GetComponent<CareerUnlockPanelView>();
                _unlockPanelView.transform.parent = transform;
                _unlockPanelView.transform.localPosition = _unlockPanelView.GetLocalPos();
            }

            return _unlockPanelView;
        }
    }

    public CareerInfoPanelView careerInfoPanelView
    {
        get
        {  
            if (_careerInfoPanelView == null)
            {
                var go = Instantiate(PrefabCareerInfoPanel) as GameObject;
                go.transform.parent = transform;
                _careerInfoPanelView = go.GetComponent<CareerInfoPanelView>();
                // New info panels start inactive until shown.
                go.SetActive(false);
            }
            return _careerInfoPanelView;
        }
    }

    public RandomRaceInfoPanelView randomInfoPanelView
    {
        get
        {
            if (_randomRaceInfoView == null)
            {
                var go = Instantiate(PrefabRandomInfoPanel) as GameObject;
                go.transform.parent = transform;
                _randomRaceInfoView = go.GetComponent<RandomRaceInfoPanelView>();
                go.SetActive(false);
            }
            return _randomRaceInfoView;
        }
    }

    public TasteRaceInfoPanelView tasteInfoPanelView
    {
        get
        {
            if (_tasteRaceInfoView == null)
            {
                var go = Instantiate(PrefabTasteInfoPanel) as GameObject;
                go.transform.parent = transform;
                _tasteRaceInfoView = go.GetComponent<TasteRaceInfoPanelView>();
                go.SetActive(false);
            }
            return _tasteRaceInfoView;
        }
    }

    private IEnumerator ShowInfoPanel(CareerRaceType type)
    {
        // Switching type waits 0.4 s between hiding the old panel and showing the new one;
        // reselecting the same type shows at once.
        if (type != _selectType)
        {
            rightPanelMap[_selectType].Hide();
            _selectType = type;
            yield return new WaitForSeconds(0.4f);
        }
        else
        {
            _selectType = type;
        }
       
        rightPanelMap[type].Show();
    }

    public void ShowInfoPanelByType(CareerRaceType type)
    {
        // Activated first because StartCoroutine needs an active GameObject. Stopping other
        // coroutines drops a pending switch, so only the latest requested type is shown.
        gameObject.SetActive(true);

        StopAllCoroutines();
        StartCoroutine(ShowInfoPanel(type));
    }

    public void SetWarningTouchable(bool isTouchable)
    {
        careerInfoPanelView.warningIcon.GetComponent<TouchableObject>().isTouchAble = isTouchable;
    }

    public void Hide(bool needHideUnlockPanel = true)
    {
        careerInfoPanelView.gameObject.SetActive(false);
        randomInfoPanelView.gameObject.SetActive(false);
        tasteInfoPanelView.gameObject.SetActive(false);
        // Stopping coroutines keeps a pending switch from showing a panel after this hide.
        StopAllCoroutines();

        // Passing false leaves the unlock panel as it is.
        if(needHideUnlockPanel)
        {
            unlockPanelView.Hide();
        }
    }
}
