/*
 * Keeps a scrolling list of challenge-history entries. AddWorldHistoryItem builds a view from the
 * item template, tracks it in _items, puts it in the list container, and wires its select callback
 * to open that detail and then remove the view. Removing from the container raises the
 * child-removed callback, which destroys the view's GameObject.
 */
using UnityEngine;

using System.Collections.Generic;

using Lantevan.Jallabex.Protocol.RaceChallenge;

public class WorldHistoryPanelView : BaseMonoBehaviour {
    public GameObject item;
    public UILandscapeListDefalutController list;
    private List<WorldHistoryItemView> _items = new List<WorldHistoryItemView>();
    
	private void Awake() {
        list.container.delegateOnChildRemoved  += OnContainerItemRemoved;
        // Once a scroll starts, the same touch goes as NotifyTouchUp to every container item and,
        // through BroadcastMessage, to their child objects too.
        list.delegateOnMoveStart += (TouchWrapper t) => {
            for (int i = 0; i < list.container.Count; i++) {
                list.container[i].BroadcastMessage("NotifyTouchUp", t);
            }
        };
        touchableObject.SetDownEvent(() => { return true; });
    }
    
    private void OnContainerItemRemoved(UIContainerItem item) {
        Destroy(item.gameObject);
    }

    public void AddWorldHistoryItem(ChallengeDetail detail) {
       var go = (Instantiate(item) as GameObject).GetComponent<WorldHistoryItemView>();
       go.transform.parent = transform;
       go.transform.localPosition = new Vector3(0, 0, 0);
       // The closure captures this item's own view, so a selection opens its detail and then
       // removes just that entry.
       go.SetSelectEvent(() => {
           ChallengeController.OpenHistory(detail);
           RemoveWorldHistoryItem(go);
       });
        _items.Add(go);
        LayoutItemForAdd(go);
    }
    
    public void RemoveWorldHistoryItem(WorldHistoryItemView item) {
        _items.Remove(item);
        list.container.RemoveItem(item);
    }
    
    public void Clear() {
        _items.Clear();
        list.container.RemoveAll();
    }
    
    private void LayoutItemForAdd(WorldHistoryItemView item) {
        // This overrides the parent and position set in AddWorldHistoryItem: the item ends up
        // under the list at local z 9 before the container takes it.
        item.transform.parent = list.transform;
        item.transform.localPosition = new Vector3(0, 0, 9);

        list.container.AddItem(item);
    }
    
    public void Show() {
        gameObject.SetActive(true);
        // Clip bounds are recomputed after the panel is made active, not before.
        list.container.UpdateChildrensTouchClipBounds();
    }
    
    public void Hide() {
        gameObject.SetActive(false);
    }
}
