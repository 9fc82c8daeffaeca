/*
 * Builds a daily rank screen from three child prefabs, a rank panel, an award panel and a network
 * circle, each instantiated lazily by its property and parented under this object. Awake forces
 * all three into existence and places them, Show activates the screen, refreshes the children's
 * touch clip bounds, then notifies listeners.
 */
using UnityEngine;
using System;

public class PersonalRankDailyPanelView : MonoBehaviour {
    [SerializeField]
    GameObject PrefabRankPanel;
    PersonalRankPanelView _rankPanel;

    [SerializeField]
    GameObject PrefabAwardPanel;
    PersonalRankAwardPanelView _awardPanel;

    [SerializeField]
    GameObject PrefabNetworkCircle;
    NetworkCircle _networkCircle;

    public event Action onShow;

    /// <summary>
    /// Each property access here creates its child on first use, so all three exist after Awake;
    /// the circle shares the rank panel's x, sitting over it and 20 units nearer on z.
    /// </summary>
    void Awake() {
        rankPanel.transform.localPosition = new Vector3(377.3f, 0, 0);
        awardPanel.transform.localPosition = new Vector3(-28f, 0, 0);
        networkCircle.transform.localPosition = new Vector3(377.3f, 0, -20);
    }

    public void Show() {
        gameObject.SetActive(true);
        UpdateChildrensTouchClipBounds();
        // Listeners run only after activation and the clip bounds refresh.
        if (onShow != null) {
            onShow();
        }
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void UpdateChildrensTouchClipBounds() {
        rankPanel.UpdateChildrensTouchClipBounds();
        awardPanel.UpdateChildrensTouchClipBounds();
    }

    public PersonalRankPanelView rankPanel {
        get {
            // Unity's null check also treats a destroyed child as null, so a fresh copy is
            // instantiated then.
            if (_rankPanel == null) {
                _rankPanel = (Instantiate(PrefabRankPanel) as GameObject).GetComponent<PersonalRankPanelView>();
                // Parenting first makes the localPosition set in Awake relative to this panel.
                _rankPanel.transform.parent = transform;
            }          

            return _rankPanel;
        }
    }

    public PersonalRankAwardPanelView awardPanel {
        get {
            if (_awardPanel == null) {
                _awardPanel = (Instantiate(PrefabAwardPanel) as GameObject).GetComponent<PersonalRankAwardPanelView>();
                _awardPanel.transform.parent = transform;
            }

            return _awardPanel;
        }
    }

    public NetworkCircle networkCircle {
        get {
            if (_networkCircle == null) {
                _networkCircle = (Instantiate(PrefabNetworkCircle) as GameObject).GetComponent<NetworkCircle>();
                _networkCircle.transform.parent = transform;
            }

            return _networkCircle;
        }
    }
}
