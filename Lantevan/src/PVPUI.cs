/*
 * Holds the PVP screen's panels and creates each one lazily: the first read of a panel property
 * instantiates its prefab, parents it under this object and caches it, and later reads return the
 * cached instance. The challenge, revenge and props panels are placed at z = -95 and the search
 * panel at z = -15. Load and LoadAsync instantiate the PVPUI prefab itself, either directly or
 * through a callback.
 */
using System;
using UnityEngine;

public class PVPUI : MonoBehaviour {
    [SerializeField] GameObject      PrefabPVPChallengePanel;
    PVPChallengePanel _pvpChallengePanel;
    public PVPChallengePanel pvpChallengePanel {
        get {
            // Unity's null test is also true after the panel has been destroyed, so a destroyed
            // panel is rebuilt on the next read.
            if (_pvpChallengePanel == null) {
                _pvpChallengePanel                     = (Instantiate(PrefabPVPChallengePanel) as GameObject).GetComponent<PVPChallengePanel>();
                _pvpChallengePanel.transform.parent    = transform;
                _pvpChallengePanel.transform.localPosition = new Vector3(0, 0, -95);
            }

            return _pvpChallengePanel;
        }
    }

    [SerializeField] GameObject      PrefabPVPRevengePanel;
    PVPRevengePanel _pvpRevengePanel;
    public PVPRevengePanel pvpRevengePanel {
        get {
            if (_pvpRevengePanel == null) {
                _pvpRevengePanel                     = (Instantiate(PrefabPVPRevengePanel) as GameObject).GetComponent<PVPRevengePanel>();
                _pvpRevengePanel.transform.parent    = transform;
                _pvpRevengePanel.transform.localPosition = new Vector3(0, 0, -95);
            }

            return _pvpRevengePanel;
        }
    }

    [SerializeField] GameObject      PrefabPropsPanel;
    DailyRankPropsPanelView _propsPanel;
    public DailyRankPropsPanelView propsPanel {
        get {
            if (_propsPanel == null) {
                _propsPanel                        = (Instantiate(PrefabPropsPanel) as GameObject).GetComponent<DailyRankPropsPanelView>();
                _propsPanel.transform.parent       = transform;
                _propsPanel.transform.localPosition = new Vector3(0, 0, -95);
                _propsPanel.isPVP = true;
                // The go action is registered once, at creation; it hands PVPController.ToRace to
                // EffectManager.PlayOilEffect as a callback rather than calling it directly.
                _propsPanel.SetGoEvent(() => {
                    EffectManager.PlayOilEffect(() => {
                        PVPController.ToRace();
                    });
                });
            }
            return _propsPanel;
        }
    }

    [SerializeField] GameObject      PrefabPVPSearchPanel;
    PVPSearchPanelView _pvpSearchPanel;
    public PVPSearchPanelView pvpSearchPanel {
        get {
            if (_pvpSearchPanel == null) {
                _pvpSearchPanel                     = (Instantiate(PrefabPVPSearchPanel) as GameObject).GetComponent<PVPSearchPanelView>();
                _pvpSearchPanel.transform.parent    = transform;
                _pvpSearchPanel.transform.localPosition = new Vector3(0, 0, -15);
            }

            return _pvpSearchPanel;
        }
    }

    /// <summary>
    /// Loads the same "PVP/PVPUI" prefab path that LoadAsync uses, but returns the instance
    /// directly.
    /// </summary>
    public static PVPUI Load() {
        GameObject obj = Instantiate(UIPrefabManager.Load("PVP/PVPUI")) as GameObject;
        return obj.GetComponent<PVPUI>();
    }

    /// <summary>
    /// Returns the coroutine from UIPrefabManager.LoadAsync; onDone receives the new PVPUI only
    /// after the prefab has arrived and been instantiated.
    /// </summary>
    public static Coroutine LoadAsync(Action<PVPUI> onDone) {
        return UIPrefabManager.LoadAsync("PVP/PVPUI", delegate(GameObject prefab) {
            GameObject uiObj = Instantiate(prefab) as GameObject;
            onDone(uiObj.GetComponent<PVPUI>());
        });
    }

    public void Show() {
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
