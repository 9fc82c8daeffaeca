/*
 * Shows one page at a time, chosen by touching its tab while a touch moves over the panel. Tabs
 * and pages are matched by index. The selected tab is enlarged and moved forward, and the previous
 * one is put back in its resting slot.
 */
using System;
using UnityEngine;

public class DealerListWindow : MonoBehaviour {
    public Sprite[] tabs;
    public DealerCarPage[] pages;
    public TouchableObject touchPanel;
    private int _currentPage;

    private void Awake() {
        touchPanel.SetMoveEvent(delegate(TouchWrapper touch) {
            for (int i = 0; i < tabs.Length; i++) {
                // The first tab whose bounds contain the touch wins, and a touch outside every tab
                // changes nothing.
                if (tabs[i].rectangle.LossyBounds.Contains(touch.position)) {
                    if (_currentPage != i) {
                        SwitchTo(i);
                    }
                    return;
                }
            }
        });
        // SwitchTo first resets the current tab, so the index must be valid before the first call.
        _currentPage = 0;
        SwitchTo(0);
    }

    public void SwitchTo(int index) {
        tabs[_currentPage].transform.localScale = new Vector3(1f, 1f, 1f);
        // Resting slot, for example index 2: y = 139 - 100 = 39 and z = -0.9 + 0.2 = -0.7, so each
        // lower tab sits further back.
        tabs[_currentPage].transform.localPosition = new Vector3(-91f, 139 - 50 * _currentPage, -0.9f + 0.1f * _currentPage);
        pages[_currentPage].gameObject.SetActive(false);

        _currentPage = index;

        tabs[index].transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        // A z of -1 is below every resting tab's z, which is at least -0.9.
        tabs[index].transform.localPosition = new Vector3(-91f, 139 - 50 * index, -1f);
        pages[index].gameObject.SetActive(true);
    }
}
