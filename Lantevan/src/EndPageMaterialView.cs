/*
 * Popup that presents up to five earned materials in a grid. Load instantiates it from a prefab.
 * The caller fills entries of materialList, sets the claim action and calls Show, which lays out
 * the visible tiles and scales the popup in. Hide plays a shrink-and-fly animation and then
 * deactivates the popup. The five tiles are created once and reused across shows.
 */
using UnityEngine;
using System.Collections;
using XLayouts;
using System;
using System.Collections.Generic;

public class EndPageMaterialView : MonoBehaviour {
    [SerializeField]
    private XGridLayout _layout;

    [SerializeField]
    private Transform _wrapper;

    [SerializeField]
    private CommonButtonWithMask _claimBt;

    [SerializeField]
    private GameObject PrefabMaterialItem;

    [SerializeField]
    private GameObject _mask;

    private List<EndPageMaterialItemView> _materialList = new List<EndPageMaterialItemView>();

    public List<EndPageMaterialItemView> materialList
    {
        get
        {
            // The pool of five tiles is built on first access only; later reads return the same
            // objects.
            if (_materialList.Count == 0)
            {
                CreateItems();
            }

            return _materialList;
        }
    }
    void CreateItems()
    {
        // Five matches the cap applied in Show.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = Instantiate(PrefabMaterialItem) as GameObject;
            go.transform.parent = _layout.transform;
            go.transform.localPosition = new Vector3(0, 0, -1);
            _materialList.Add(go.GetComponent<EndPageMaterialItemView>());
        }
    }
    public void SetClaimEvent(Action action)
    {
        _claimBt.touchableObject.SetClickEvent(delegate
        {
            // A null action leaves the button clickable but doing nothing.
            if (action != null)
            {
                action();
            }
        });
    }

	public void Show(int materialCount)
    {
        _claimBt.gameObject.SetActive(true);

        _layout.transform.localPosition = new Vector3(0, 0, 0);
        _layout.transform.localScale = new Vector3(1, 1, 1);
        this.gameObject.SetActive(true);
        _mask.SetActive(true);
        _layout.Clear();

        if (materialCount > 5)
        {
            materialCount = 5;
        }

        // The grid shrinks by 0.1 for each item beyond three: 4 items give scale 0.9, 5 give 0.8,
        // and z stays 1.
        if (materialCount > 3)
        {
            _layout.transform.localScale = Vector3.one - new Vector3(0.1f * (materialCount - 3), 0.1f * (materialCount - 3), 0);
        }

        // The layout was cleared above, so all tiles are hidden and only the first materialCount
        // are re-added and shown.
        for (int i = 0; i < 5; i++)
        {
            materialList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < materialCount; i++)
        {
            _layout.AddItem(materialList[i].GetComponent<XItem>());
            materialList[i].gameObject.SetActive(true);
        }

        // The wrapper starts at zero size and grows to full over 0.8s, and z -200 places the popup
        // in front.
        _wrapper.localScale = new Vector3(0, 0, 1);
        transform.localPosition = new Vector3(0, 0, -200);

        iTween.ScaleTo(_wrapper.gameObject, iTween.Hash
            ("islocal", true,
             "scale", new Vector3(1, 1, 1),
             "time", 0.8f));
    }

    public void Hide()
    {
        StartCoroutine(ShowGetAnimation());
    }

    IEnumerator ShowGetAnimation()
    {
        // The grid shrinks to 0.2 in 0.3s, then from 0.3s shrinks to zero while moving to the
        // world position near the top bar over 0.6s, finishing at 0.9s.
        iTween.ScaleTo(_layout.gameObject, iTween.Hash
                      ("scale", new Vector3(0.2f, 0.2f, 1),
                        "time", 0.3f));
        iTween.ScaleTo(_layout.gameObject, iTween.Hash
                      ("scale", new Vector3(0, 0, 1),
                        "delay", 0.3f,
                        "time", 0.6f,
                        "easetype", iTween.EaseType.easeInCirc));

        iTween.MoveTo(_layout.gameObject, iTween.Hash
                    ("position", new Vector3(183, 220 + UIFit.FitDeltaY, -330),
                     "delay", 0.3f,
                     "time", 0.6f,
                     "oncomplete", "OnHideEnd"));

        // The mask and claim button go away at once, so the button can't be pressed again while
        // the animation runs.
        TopBarController.topBarNew.ShowCardGetAnimation();
		_mask.SetActive(false);
        _claimBt.gameObject.SetActive(false);

        yield return new WaitForSeconds(1);

        // Deactivating after one second leaves the 0.9s tweens time to finish first.
        this.gameObject.SetActive(false);
    }

    public static EndPageMaterialView Load()
    {
        // Each call creates a new popup instance.
        return ((GameObject)Instantiate(UIPrefabManager.Load("Race/AwardMaterialView"))).GetComponent<EndPageMaterialView>();
    }
}
