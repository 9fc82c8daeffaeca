/*
 * Lists the cars of one collection as MyCarItem entries placed in rows of MyCarsThreeAssembly.
 * Items are kept in carsItemDic by car id. The page is visible only while MyCarsController focuses
 * the index T. On each focus, UpdateItems adds items for new cars and sets every item to owned,
 * being delivered or not owned, with a matching click action. When a delivery finishes, the
 * matching item switches to owned in place and plays a new-car effect. Awake subscribes to the
 * controller events and OnDestroy removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyCarPage : MonoBehaviour
{
    public GameObject PrefabItem;
    /// <summary>
    /// T is both the page index matched in OnPageFocused and, cast to CarDataCollection.Collection,
    /// the car list this page shows.
    /// </summary>
    public int T;
    public UIPortraitListDefaultController uiList;
    /// <summary>
    /// Keyed by car id, this lets UpdateItems reuse existing items instead of adding copies and
    /// lets OnDeliverDone find one car's item.
    /// </summary>
    private Dictionary<int, MyCarItem> carsItemDic = new Dictionary<int, MyCarItem>();

    void Awake()
    {
        MyCarsController.delegateOnPageFocused += OnPageFocused;
        UpdateItems();
        // Rows taken out of the container are destroyed, so the RemoveAll in Clear frees their
        // objects.
        uiList.container.delegateOnChildRemoved += OnContainerItemRemoved;
        uiList.delegateOnMoveStart += delegate(TouchWrapper touch)
            {
                // When the list starts scrolling, each row broadcasts NotifyTouchUp with the touch
                // to its own components and those of its children.
                for (int i = 0; i < uiList.container.Count; i++)
                {
                    uiList.container[i].BroadcastMessage("NotifyTouchUp", touch);
                }
            };
        DeliverController.delegateOnDeliverDone += OnDeliverDone;
    }

    void OnContainerItemRemoved(UIContainerItem item)
    {
        UnityEngine.Object.Destroy(item.gameObject);
    }

    void OnDestroy()
    {
        MyCarsController.delegateOnPageFocused -= OnPageFocused;
        DeliverController.delegateOnDeliverDone -= OnDeliverDone;
    }

    private void OnDeliverDone(DeliverController.Deliver deliver)
    {
        // A finished delivery of a car that is not on this page is ignored.
        if (carsItemDic.ContainsKey(deliver.car.id))
        {
            var item = carsItemDic[deliver.car.id];
            // The item gets UserProfile.fuel, as owned cars do in UpdateItems; cars that are being
            // delivered or not owned get 0.
            item.Init(deliver.car.Constant, UserProfile.fuel, () =>
                {
                    MyCarsController.Select(deliver.car.id);
                    item.StopNewCarEffect();
                });
            item.status = MyCarItem.Status.Owned;
            item.RefreshShot();
            item.PlayNewCarEffect();
        }
    }

    private void OnPageFocused(int index)
    {
        if (index == T)
        {
            gameObject.SetActive(true);
            UpdateItems();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void UpdateItems()
    {
        var list = GameConfig.instance.carData.GetCarList((CarDataCollection.Collection)T);

        #region show list
        for (int index = 0; index < list.count; index++)
        {
            var one = list.FindByIndex(index);
            // A new item is made only for an id not yet in the dictionary, so focusing the page
            // again does not add copies.
            if (!carsItemDic.ContainsKey(one.id))
            {
                var myCarItem = (Instantiate(PrefabItem) as GameObject).GetComponent<MyCarItem>();
                myCarItem.name = "MyCarItem";
                LayoutItemForAdd(one.id, myCarItem);
            }
            // Ownership is checked first, then a pending delivery; a car with neither is shown as
            // not owned.
            CarProfile profile  = GarageProfile.FindCar(one.id);
            if (profile != null)
            {
                carsItemDic[one.id].Init(one, UserProfile.fuel, () =>
                {
                    MyCarsController.Select(one.id);
                    carsItemDic[one.id].StopNewCarEffect();
                });
                carsItemDic[one.id].status = MyCarItem.Status.Owned;
                carsItemDic[one.id].RefreshShot();
            }
            else
            {
                DeliverController.Deliver delivery = DeliverController.GetDeliver(one.id);
                if (delivery != null)
                {
                    carsItemDic[one.id].Init(one, 0, () =>
                    {
                        MyCarsController.ShowDeliverNowDialog(delivery);
                    });
                    carsItemDic[one.id].status = MyCarItem.Status.Deliver;
                    // The countdown starts from the delivery's remaining time.
                    carsItemDic[one.id].StartTimeCount(delivery.restTime);
                }
                else
                {
                    carsItemDic[one.id].Init(one, 0, () =>
                    {
                        MyCarsController.ShowToBoothDialog(one);
                    });
                    carsItemDic[one.id].status = MyCarItem.Status.NotOwned;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Removing all rows destroys them through OnContainerItemRemoved. Clearing the dictionary
    /// makes the next UpdateItems build every item again.
    /// </summary>
    public void Clear()
    {
        uiList.container.RemoveAll();
        carsItemDic.Clear();
    }

    /// <summary>
    /// This is the last row in the container, or null when the list is empty.
    /// </summary>
    private UIContainerItem lastAssembly
    {
        get
        {
            if (uiList.container.Count == 0)
            {
                return null;
            }
            return uiList.container[uiList.container.Count - 1];
        }
    }

    void LayoutItemForAdd(int carId, MyCarItem item)
    {
        carsItemDic.Add(carId, item);

        // The cast gives null when the list is empty or the last item is not a
        // MyCarsThreeAssembly, and a new row is added then. A full last row also gets a new row.
        var row = lastAssembly as MyCarsThreeAssembly;
        if (row == null)
        {
            row = AddNewAssembly();
        }
        if (row.IsFull)
        {
            row = AddNewAssembly();
        }
        row.AddForMyCars(item);
    }

    public MyCarsThreeAssembly AddNewAssembly()
    {
        MyCarsThreeAssembly row = new GameObject("MyCarsThreeAssembly")
            .AddComponent<MyCarsThreeAssembly>();
        row.transform.parent = uiList.transform;
        // Each new row goes under the list's transform at depth 9.
        row.transform.localPosition = new Vector3(0.0f, 0, 9.0f);
        uiList.container.AddItem(row);
        return row;
    }
}
