/*
 * Drives the black-shop panel: a 3×3 grid of goods on the left bar, a coin balance and a
 * free-refresh label on the right bar, a refresh button with its price, and a countdown to the
 * next refresh. A caller fills the grid by calling Clear and then one Add*Item method per goods
 * entry. Each call places a prefab tile in the next free slot and wires its buy button to
 * BlackShopController.Buy with that slot index. The countdown keeps an absolute target time, so it
 * can resume after the panel is disabled and re-enabled, and a coroutine redraws its text once per
 * second. Show and Hide tween the mask, title bar and both side bars between the off-screen layout
 * set in Awake and the on-screen layout.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// 目前有九个格子, 是3*3布局
/// |  0 |  1 |  2
/// |  3 |  4 |  5 
/// |  6 |  7 |  8   
/// </summary>
public class BlackShopPanelView : MonoBehaviour
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _titleBar;

    #region LeftBar
    [SerializeField]
    private GameObject _leftBar;
    [SerializeField]
    private CommonButton _refreshBtn;
    [SerializeField]
    private PurchaseView _refreshPrice;
    [SerializeField]
    private NativeTextSprite _refreshTime;
    [SerializeField]
    private GameObject PrefabMaterialItem;
    [SerializeField]
    private GameObject PrefabChestItem;
    [SerializeField]
    private GameObject PrefabPackageItem;

    /// <summary>
    /// Callback for when the countdown reaches zero. It is kept so ReStartTimeCount can pass it
    /// again after the panel is re-enabled.
    /// </summary>
    private Action _onDone;
    /// <summary>
    /// Absolute time at which the refresh countdown ends. Awake sets it to now, so an OnEnable
    /// before any StartTimeCount call produces a zero countdown.
    /// </summary>
    private DateTime _targetTime;

    /// <summary>
    /// 显示在九宫格内的子项, 第一个物体为左上角, 逐列递增. Clear时会销毁缓存中的东西, 保证内存不会溢出
    /// </summary>
    private List<GameObject> _items = new List<GameObject>();
    #endregion LeftBar

    #region RightBar
    [SerializeField]
    private GameObject _rightBar;
    [SerializeField]
    private PurchaseView _blackCoinBar;
    [SerializeField]
    private NativeTextSprite _refreshFreeLabel;
    #endregion RightBar

    [SerializeField]
    private BlackShopMsgView _messageDialogView;

    /// <summary>
    /// Duration in seconds of every Show and Hide tween.
    /// </summary>
    private float _aniTime = 0.5f;

    public BlackShopMsgView messageDialogView
    {
        get { return _messageDialogView; }
    }

    void Awake()
    {        
        // Awake puts every part in its hidden state: the mask fully transparent and the bars at
        // the same off-screen positions Hide tweens them to, so the first Show slides in like
        // later ones.
        transform.localPosition = new Vector3(0, 0, -90);
        _mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        _titleBar.transform.localPosition = new Vector3(0, -20, -1);
        _leftBar.transform.localPosition = new Vector3(-700, 0, 0);
        _rightBar.transform.localPosition = new Vector3(600, 0, 0);

        _targetTime = DateTime.Now;

        //RightBar
        _blackCoinBar.purchaseType = Lantevan.JallaBex.Protocol.Common.PurchaseType.IllegalCoin;
        blackCoinNumber = 0;
        _blackCoinBar.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Recomputes the remaining span from the stored target, because deactivation stops the
        // countdown coroutine; the label then resumes with the correct value.
        ReStartTimeCount();

        // Subscribed only while enabled and removed in OnDisable, so a hidden panel neither
        // updates the balance nor plays the pay sound.
        UserProfile.delegateOnBlackCoinUpdate += OnBlackCoinUpdate;
    }

    void OnDisable()
    {
        UserProfile.delegateOnBlackCoinUpdate -= OnBlackCoinUpdate;
    }

    private void OnBlackCoinUpdate(int value)
    {
        blackCoinNumber = value;
        AudioController.PlayPay();
    }

    public int blackCoinNumber
    {
        set
        {
            _blackCoinBar.purchaseValue = value;
        }
    }

    /// <summary>
    /// material
    /// </summary>
    /// <param name="goods"></param>
    public void AddMaterialItem(Lantevan.Jallabex.Protocol.RaceBasic.IllegalGoods goods)
    {
        MaterialDataCollection.MaterialMeta meta = MaterialsController.FindMaterialMeta(goods.Item.CompositeId);
        // The slot index is the number of tiles already placed, so goods fill the grid in call
        // order. A tenth entry is logged and dropped.
        int index = _items.Count;
        if (index >= 9)
        {
            Debug.LogError("_items.Count >= 9!!!!!!");
            return;
        }

        BlackShopMaterialItemView item = (Instantiate(PrefabMaterialItem) as GameObject).GetComponent<BlackShopMaterialItemView>();
        item.transform.parent = _leftBar.transform;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        // Columns are 197 units apart starting at x = -322, and rows are 127 units apart starting
        // at y = 100. For example, index 4 is column 1, row 1, giving (-125, -27), and index 8
        // gives (72, -154).
        item.transform.localPosition = new Vector3(-322 + 197 * (index % 3), 100 - 127 * (index / 3), -1);
        item.isSoldOut = goods.HasBought;
        // The lambda captures goods, index and item. After a purchase, BlackShopController runs
        // the inner callback, which marks this tile sold out and clears its green tip.
        item.SetBuyEvent(() =>
        {
            BlackShopController.Buy(goods, index, () =>
            {
                item.isSoldOut = true;
                item.showGreenTip = false;
            });
        });

        item.SetBuyPrice(goods.PurchaseType, goods.Cost);
        item.materialCount = 1;
        item.materialName = MaterialsController.GetMaterialName(meta);
        item.materialIcon = MaterialsController.LoadImage(meta);
        item.materialLevel = meta.level;

        //Green Tip : 需要当前车的 Quality Level
        CarProfile car = null;
        // The car to compare against depends on the scene: the equipped car in the menu, and the
        // displayed car in either garage scene. In any other scene car stays null and no tip is
        // shown.
        if (SceneController.current == SceneController.Type.Menu)
        {
            car = UserProfile.equipedCar;
        }
        else if (SceneController.current == SceneController.Type.Garage || SceneController.current == SceneController.Type.LeagueGarage)
        {
            car = GarageController.displayCar;
        }
        if (car != null)
        {
            // Maps the material's component type to an assembly, so the material level can be
            // compared with the car's quality level for that assembly.
            CarAssembly assembly = MaterialsController.IndexOfAssembly((Lantevan.Jallabex.Protocol.RaceBasic.CarComponent) meta.typeID);
            if (meta.level == car.GetQualityLevel(assembly))
            {
                // The tip shows only when the levels match and the player has the material neither
                // in the bag nor equipped on the car.
                item.showGreenTip = !BagController.HasMaterial(meta) && !car.IsMaterialEquiped((CarComponent)meta.typeID);
            }
            else
            {
                item.showGreenTip = false;
            }
        }
        else
        {
            //如果没有显示信息,则默认隐藏绿点提示
            item.showGreenTip = false;
        }

        // The tile is added only after setup, so _items.Count, which is the next slot index,
        // advances only for tiles actually created.
        _items.Add(item.gameObject);
    }

    /// <summary>
    /// chest
    /// </summary>
    /// <param name="goods"></param>
    public void AddChestItem(Lantevan.Jallabex.Protocol.RaceBasic.IllegalGoods goods)
    {
        long chestId = goods.Item.CompositeId;
        int index = _items.Count;
        if (index >= 9)
        {
            Debug.LogError("_items.Count >= 9!!!!!!");
            return;
        }

        // Same slot check, layout and buy wiring as AddMaterialItem; here the purchase callback
        // only marks the tile sold out.
        BlackShopChestItemView item = (Instantiate(PrefabChestItem) as GameObject).GetComponent<BlackShopChestItemView>();
        item.transform.parent = _leftBar.transform;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.transform.localPosition = new Vector3(-322 + 197 * (index % 3), 100 - 127 * (index / 3), -1);
        item.isSoldOut = goods.HasBought;
        item.SetBuyEvent(() =>
        {
            BlackShopController.Buy(goods, index, () =>
            {
                item.isSoldOut = true;
            });
        });

        item.SetBuyPrice(goods.PurchaseType, goods.Cost);
        // Name, level and chest type are all looked up from the same composite id.
        item.chestName = BagUtil.GetChestName(chestId);
        item.chestLevel = BagUtil.GetChestLevel(chestId);
        item.chestType = BagUtil.GetChestType(chestId);

        _items.Add(item.gameObject);
    }

    /// <summary>
    /// package
    /// </summary>
    /// <param name="goods"></param>
    public void AddPackageItem(Lantevan.Jallabex.Protocol.RaceBasic.IllegalGoods goods)
    {
        BagItemType type = goods.Item.ItemType;
        long id = goods.Item.CompositeId;
        int index = _items.Count;
        if (index >= 9)
        {
            Debug.LogError("_items.Count >= 9!!!!!!");
            return;
        }

        BlackShopPackageItemView item = (Instantiate(PrefabPackageItem) as GameObject).GetComponent<BlackShopPackageItemView>();
        item.transform.parent = _leftBar.transform;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.transform.localPosition = new Vector3(-322 + 197 * (index % 3), 100 - 127 * (index / 3), -1);
        item.isSoldOut = goods.HasBought;
        item.SetBuyEvent(() =>
        {
            BlackShopController.Buy(goods, index, ()=> 
            {
                item.isSoldOut = true;
            });
        });

        item.SetBuyPrice(goods.PurchaseType, goods.Cost);

        // Part packs and all other package types read their name, level and type through different
        // BagUtil lookups keyed by the same composite id.
        if (type == BagItemType.PartPack)
        {
            item.packageName = BagUtil.GetPartPackName(id);
            item.packageLevel = BagUtil.GetPartPackLevel(id);
            item.packageType = BagUtil.GetPartPackType(id);
        }
        else
        {
            item.packageName = BagUtil.GetRandomPackName(id);
            item.packageLevel = BagUtil.GetRandomPackLevel(id);
            item.packageType = BagUtil.GetRandomPackType(id);
        }

        _items.Add(item.gameObject);
    }

    public void Clear()
    {
        // Removes from the front and destroys each tile until the list is empty, so the next Add
        // call starts again at slot 0. On an empty list nothing happens.
        while (_items.Count > 0)
        {
            GameObject go = _items[0];
            _items.RemoveAt(0);
            Destroy(go.gameObject);
        }
    }

    public void SetRefreshEvent(Action action)
    {
        // The null check runs at click time, so passing null leaves a button that does nothing
        // when pressed.
        _refreshBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public void SetRefreshPrice(Lantevan.JallaBex.Protocol.Common.PurchaseType type, int value)
    {
        _refreshPrice.purchaseType = type;
        _refreshPrice.purchaseValue = value;

        // Offsets the icon left by half of the scaled text width plus 40 units. For example, a
        // text width of 60 at scale 1 puts the icon at x = -50.
        float startPosX = (_refreshPrice.textValueTextSprite.textMesh.LocalSize.x * _refreshPrice.textValueTextSprite.transform.localScale.x + 40) / -2;
        _refreshPrice.icon.transform.localPosition = new Vector3(startPosX, 0.6f, 0);
        _refreshPrice.transform.localPosition = new Vector3(36.2f, 0, -1f);

        // A positive price shows the price view. A zero or negative price hides it and shows the
        // free label instead.
        if (value > 0)
        {
            _refreshPrice.gameObject.SetActive(true);
            _refreshFreeLabel.gameObject.SetActive(false);
        }
        else
        {
            _refreshPrice.gameObject.SetActive(false);
            _refreshFreeLabel.gameObject.SetActive(true);
        }
    }

    public void StartTimeCount(TimeSpan time, Action onDone = null)
    {
        // The target is stored as an absolute time so ReStartTimeCount can derive the remaining
        // span later.
        _targetTime = DateTime.Now.Add(time);
        _onDone = onDone;

        // A span that has already elapsed stops any running countdown, shows 00:00:00 and fires
        // onDone immediately.
        if (time <= TimeSpan.Zero)
        {
            StopAllCoroutines();
            timeRemain = TimeSpan.Zero;
            if (onDone != null)
            {
                onDone();
            }
        }
        else if (gameObject.activeInHierarchy)
        {
            // Stops the previous countdown coroutine first, so only one coroutine updates the
            // label. When the object is inactive nothing starts, and OnEnable restarts the
            // countdown from _targetTime.
            StopAllCoroutines();
            if (!gameObject.activeSelf)
            {
                return;
            }
            StartCoroutine(RoutineTimeCount(time, onDone));
        }
    }

    private void ReStartTimeCount()
    {
        // On the first enable _targetTime still holds the Awake time, so this span is zero or
        // negative and the label shows 00:00:00.
        _timeRemain = _targetTime - DateTime.Now;
        StartTimeCount(_timeRemain, _onDone);
    }

    private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone)
    {
        // Each tick recomputes the span from the clock rather than subtracting a second, so late
        // frames do not make the display drift.
        DateTime targetTime = DateTime.Now + restTime;
        TimeSpan span = restTime;

        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                timeRemain = TimeSpan.Zero;
                if(_onDone != null)
                {
                    _onDone();
                }
                yield break;
            }
            // Refreshes the label, then waits one second before checking again.
            timeRemain = span;
            yield return new WaitForSeconds(1f);
        }
    }

    private TimeSpan _timeRemain;
    /// <summary>
    /// The setter formats the label as HH:MM:SS, padding each part to two digits; for example, 1 h
    /// 5 m 9 s becomes "01:05:09". Only the Hours component is read, so whole days do not appear.
    /// </summary>
    public TimeSpan timeRemain
    {
        get { return _timeRemain;}
        set 
        {
            string text = string.Empty;
            if (value.Hours < 10)
            {
                text = text + "0" + value.Hours + ":";
            }
            else
            {
                text = text + value.Hours + ":";
            }

            if (value.Minutes < 10)
            {
                text = text + "0" + value.Minutes + ":";
            }
            else
            {
                text = text + value.Minutes + ":";
            }

            if (value.Seconds < 10)
            {
                text = text + "0" + value.Seconds;
            }
            else
            {
                text = text + value.Seconds;
            }

            _refreshTime.text = text;
            _timeRemain = value; 
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Stopping tweens on the panel object cancels a running Hide fade before the fade-in
        // starts from the mask's current alpha.
        iTween.Stop(gameObject);
        // Fades the mask to 0.9 alpha. iTween calls OnMaskUpdate by name with each interpolated
        // value.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", _mask.meshWrapper.Color.a,
            "to", 0.9f,
            "time", _aniTime,
            "onupdate", "OnMaskUpdate"
            ));
        iTween.MoveTo(_titleBar, iTween.Hash(
            "position", new Vector3(0, -88, -1f),
            "islocal", true,
            "time", _aniTime
            ));
        iTween.MoveTo(_leftBar, iTween.Hash(
            "position", new Vector3(0, 0, 0),
            "islocal", true,
            "time", _aniTime
            ));
        iTween.MoveTo(_rightBar, iTween.Hash(
            "position", new Vector3(303.5f, 0, 0),
            "islocal", true,
            "time", _aniTime
            ));
    }

    /// <summary>
    /// Receives the interpolated alpha from the ValueTo tweens in Show and Hide.
    /// </summary>
    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    public void Hide()
    {
        iTween.Stop(gameObject);
        // Fades the mask to zero while the bars slide back to their Awake positions. The panel is
        // deactivated only in OnHideComplete, after the fade ends.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", _mask.meshWrapper.Color.a,
            "to", 0,
            "time", _aniTime,
            "onupdate", "OnMaskUpdate",
            "oncomplete", "OnHideComplete"
            ));
        iTween.MoveTo(_titleBar, iTween.Hash(
            "position", new Vector3(0, -20, -1f),
            "islocal", true,
            "time", _aniTime
            ));
        iTween.MoveTo(_leftBar, iTween.Hash(
            "position", new Vector3(-700, 0, 0),
            "islocal", true,
            "time", _aniTime
            ));
        iTween.MoveTo(_rightBar, iTween.Hash(
            "position", new Vector3(600, 0, 0),
            "islocal", true,
            "time", _aniTime
            ));
    }

    /// <summary>
    /// Deactivating runs OnDisable, which removes the coin-balance subscription.
    /// </summary>
    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}
