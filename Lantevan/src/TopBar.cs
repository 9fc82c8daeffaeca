/*
 * Keeps the garage top bar in step with game state. Awake hooks static delegates on UserProfile,
 * GarageController, UpgradeController, AdjustController and MessageController, which OnDestroy
 * releases, plus handlers on the notice bar. Tier and score come from GarageController.myCar or
 * the car passed in, and fuel comes from UserProfile. Stored and live messages feed a lazily
 * created NoticeScrollBarView, whose notice callbacks swap it with the tier panel. OnEnable starts
 * the looping shop-light and sale-tag coroutines, which stop whenever Hide deactivates the object.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Top bar of the garage screen: fuel station, tier/score panel, shop button with sale tag and a
/// notice bar that slides in over the tier/score panel while notices exist.
/// </summary>
public class TopBar : MonoBehaviour
{
    [SerializeField]
    private Sprite _cMyCarButton;
    [SerializeField]
    private Sprite _cSettingButton;
    public Sprite shopBtn;
    public OilStationView oilStation;
    [SerializeField]
    private TPanelView tpanelView;
    [SerializeField]
    private SpriteAnimation _cShopLight;
    [SerializeField]
    private Sprite saleTag;
    /// <summary>
    /// showExpView toggles this component's enabled flag, and expView returns its expBarView.
    /// </summary>
    public TopBarDataUpdater dataUpdater;

    [SerializeField]
    private GameObject _cNoticeScrollBarViewPrefab;
    /// <summary>
    /// Stays null until NoticeBar is first read, which happens in Awake.
    /// </summary>
    private NoticeScrollBarView _cNoticeScrollBarView;

    private void Awake()
    {
        UserProfile.delegateOnPhysicalStrengthChanged += OnPhysicalStrengthChanged;
        UserProfile.delegateOnVIPLevelUpdate += OnVIPLevelUpdate;
        UserProfile.delegateOnFuelCapacityInit += OnFuelCapacityInit;

        AdjustController.onConfirmEnd += OnOpitimizeConfirm;

        shopBtn.touchableObject.SetClickEvent(delegate
        {
            ShopController.Load(0);
            EventQueue.wipeOutEvent = true;
            DataAnalysis.LogIntoShop("TopBar");
        });
        GarageController.delegateOnMyCarChanged += OnCarChanged;
        UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;

        // The my-car button's click action is set later through SetBackEvent.
        _cMyCarButton.GetComponent<CommonButton>().soundName = "back";
        _cSettingButton.GetComponent<CommonButton>().soundName = "back";
        _cSettingButton.touchableObject.SetClickEvent(
            delegate
            {
                SettingController.ShowSetting();
            }
        );

        // Starts with the settings button shown and the my-car button hidden.
        showMyCarButton = false;
        oilStation.SetOilStationEvent(delegate
        {
            DialogManager.LoadGasDialog();
        });
        oilStation.SetCapacity(UserProfile.fuelCapacity);
        oilStation.touchableObject.isTouchAble = true;

        // ShowShopLight sets only the sale tag's visibility; the shop light itself is driven by
        // RoutineShopLightAnimation.
        ShowShopLight = ShopController.hasSale;
        // This first NoticeBar access instantiates the prefab, and the tier panel slides to its
        // shown position.
        showNoticeBar = false;

        NoticeBar.delegateOnNoNotice += delegate
        {
            showNoticeBar = false;
        };

        NoticeBar.delegateOnHasNotice += OnHasNotice;

        MessageController.ForEach((a) =>
        {
            NoticeBar.AddNotice(a.content, DateTime.MaxValue); // a system notice has no end time
        });

        // Stored messages are added first; the bar is shown and scrolled only if the controller
        // holds any.
        if (SingletonMonoBehaviour<MessageController>.instance.MsgCount > 0)
        {
            showNoticeBar = true;
            NoticeBar.Scroll(true);
        }

        MessageController.onMessageReceived += OnRealTimeInfoReceived;
    }

    private void OnDestroy()
    {
        UserProfile.delegateOnPhysicalStrengthChanged -= OnPhysicalStrengthChanged;
        UserProfile.delegateOnVIPLevelUpdate -= OnVIPLevelUpdate;
        UserProfile.delegateOnFuelCapacityInit -= OnFuelCapacityInit;

        GarageController.delegateOnMyCarChanged -= OnCarChanged;
        UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;

        AdjustController.onConfirmEnd -= OnOpitimizeConfirm;

        MessageController.onMessageReceived -= OnRealTimeInfoReceived;
    }

    /// <summary>
    /// Falls back to T5 and score 617 when no car is selected yet; the wait at the end does no
    /// further work.
    /// </summary>
    private IEnumerator Start()
    {
        // Same fitted position that Show slides back to; Hide uses y 343 instead of 242.
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 242, -100));
        transform.localPosition = pos;
        oilStation.oilPoint = UserProfile.physicalStrength;
        if (GarageController.myCar != null)
        {
            // The tier shown is T + 1, so T 0 displays as T1; the same formula is used in
            // every handler below.
            tpanelView.tNumber = GarageController.myCar.T + 1;
            tpanelView.carScore = (int)GarageController.myCar.score;
        }
        else
        {
            tpanelView.tNumber = 5;
            tpanelView.carScore = 617;
        }
        yield return new WaitForSeconds(3);
    }

    /// <summary>
    /// Every live message forces the bar visible and scrolling, even after a no-notice callback has
    /// hidden it.
    /// </summary>
    private void OnRealTimeInfoReceived(MessageController.MessageInfo info)
    {
        NoticeBar.AddNotice(info.content, DateTime.MaxValue);
        showNoticeBar = true;
        NoticeBar.Scroll(true);
    }

    /// <summary>
    /// Each pass shows and plays the light; its sequence-end callback is assigned, not added, so
    /// only one is kept, and it stops and hides the light. Random.Range with ints excludes the top,
    /// so passes come 1 to 4 whole seconds apart.
    /// </summary>
    private IEnumerator RoutineShopLightAnimation()
    {
        while (true)
        {
            _cShopLight.gameObject.SetActive(true);
            _cShopLight.Play();

            _cShopLight.delegateSequenceEnd = (name) =>
            {
                _cShopLight.Stop();
                _cShopLight.gameObject.SetActive(false);
            };
            yield return new WaitForSeconds(UnityEngine.Random.Range(1, 5));
        }
    }

    /// <summary>
    /// Pops the tag from scale 0.1 to 0.8 in one second with an elastic ease, repeating every 4 to
    /// 9 whole seconds.
    /// </summary>
    private IEnumerator SaleAnimatino()
    {
        saleTag.gameObject.SetActive(true);
        while (true)
        {
            saleTag.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            iTween.ScaleTo(saleTag.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 1, "easetype", iTween.EaseType.easeOutElastic));
            yield return new WaitForSeconds(UnityEngine.Random.Range(4, 10));
        }
    }

    /// <summary>
    /// Deactivation stops these coroutines, so each Show after Hide restarts them, and hasSale is
    /// checked anew each time.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(RoutineShopLightAnimation());
        if (ShopController.hasSale)
        {
            StartCoroutine(SaleAnimatino());
        }
        else
        {
            saleTag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the car passed in rather than GarageController.myCar.
    /// </summary>
    private void OnCarChanged(CarProfile car)
    {
        tpanelView.tNumber = car.T + 1;
        tpanelView.carScore = (int)car.score;
    }

    /// <summary>
    /// Only refreshes when the upgraded car is the current one; assumes myCar is set.
    /// </summary>
    private void OnUpgradeDone(UpgradeController.Deliver deliver)
    {
        if (deliver.carID == GarageController.myCar.typeID)
        {
            tpanelView.tNumber = GarageController.myCar.T + 1;
            tpanelView.carScore = (int)GarageController.myCar.score;
        }
    }

    /// <summary>
    /// Re-reads tier and score from GarageController.myCar after an adjust confirmation.
    /// </summary>
    private void OnOpitimizeConfirm()
    {
        tpanelView.tNumber = GarageController.myCar.T + 1;
        tpanelView.carScore = (int)GarageController.myCar.score;
    }

    /// <summary>
    /// Exactly one of the settings and my-car buttons is active.
    /// </summary>
    public bool showMyCarButton
    {
        set
        {
            _cSettingButton.gameObject.SetActive(!value);
            _cMyCarButton.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Slides the tier panel up to local y 35 over one second; ShowTPanel returns it to y 7.
    /// </summary>
    private void HideTPanel()
    {
        iTween.MoveTo(tpanelView.gameObject, iTween.Hash("position", new Vector3(0f, 35f, 3f), "islocal", true, "time", 1f));
    }

    public void ShowTPanel()
    {
        iTween.MoveTo(tpanelView.gameObject, iTween.Hash("position", new Vector3(0, 7f, 3f), "islocal", true, "time", 1f));
    }

    /// <summary>
    /// Replaces the my-car button's click handler; OnBack is invoked directly, so it must not be
    /// null.
    /// </summary>
    public void SetBackEvent(Action OnBack)
    {
        Action cacheAction = OnBack;
        _cMyCarButton.touchableObject.SetClickEvent(delegate
        {
            cacheAction();
        });
    }

    /// <summary>
    /// Ignores the level and re-reads UserProfile.fuelCapacity, while OnFuelCapacityInit uses the
    /// capacity it is given.
    /// </summary>
    private void OnVIPLevelUpdate(int a)
    {
        oilStation.SetCapacity(UserProfile.fuelCapacity);//修改油箱容量
    }

    private void OnFuelCapacityInit(int a)
    {
        oilStation.SetCapacity(a);
    }

    public TopBarExpVIew expView { get { return dataUpdater.expBarView; } }

    /// <summary>
    /// The argument is ignored; the value is read back from UserProfile.
    /// </summary>
    private void OnPhysicalStrengthChanged(int currentPhysicalStrength)
    {
        oilStation.oilPoint = UserProfile.physicalStrength;
    }

    public bool showExpView
    {
        get { return dataUpdater.enabled; }
        set { dataUpdater.enabled = value; }
    }

    /// <summary>
    /// True greys the my-car button and blocks touch; false restores its normal shader and touch.
    /// </summary>
    public bool notReady
    {
        set
        {
            if (!value)
            {
                _cMyCarButton.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _cMyCarButton.touchableObject.isTouchAble = true;
            }
            else
            {
                _cMyCarButton.ChangeShaderTo("DragRacing/GreyScale");
                _cMyCarButton.touchableObject.isTouchAble = false;
            }
        }
    }

    public bool showShopButton
    {
        set
        {
            if (value)
            {
                shopBtn.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                shopBtn.touchableObject.isTouchAble = true;
            }
            else
            {
                shopBtn.ChangeShaderTo("DragRacing/GreyScale");
                shopBtn.touchableObject.isTouchAble = false;
            }
        }
    }

    public bool ShowShopLight
    {
        set
        {
            saleTag.gameObject.SetActive(value);
        }
    }

    public void Show()
    {
        // Activated before the tween, since an inactive object gets no updates, and activation
        // makes OnEnable restart the animations.
        gameObject.SetActive(true);
        Vector3 offset = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0f, 242f, -100f));
        iTween.MoveTo(gameObject, iTween.Hash("position", offset, "islocal", true, "time", 0.5f));

        NoticeBar.Scroll(false);
    }

    /// <summary>
    /// Slides up to fitted y 343 and deactivates only when the tween completes.
    /// </summary>
    public void Hide()
    {
        Vector3 offset = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0f, 343f, -100f));
        iTween.MoveTo(gameObject, iTween.Hash("position", offset, "islocal", true, "time", 0.5f, "oncomplete", "OnHideComplete"));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Created on first read and parented to the bar at local (-185, -51, -1) with unit scale.
    /// </summary>
    public NoticeScrollBarView NoticeBar
    {
        get
        {
            if (_cNoticeScrollBarView == null)
            {
                _cNoticeScrollBarView = (Instantiate(_cNoticeScrollBarViewPrefab) as GameObject).GetComponent<NoticeScrollBarView>();
                _cNoticeScrollBarView.transform.parent = transform;
                _cNoticeScrollBarView.transform.localScale = new Vector3(1f, 1f, 1f);
                _cNoticeScrollBarView.transform.localPosition = new Vector3(-185f, -51f, -1f);
            }

            return _cNoticeScrollBarView;
        }
    }

    /// <summary>
    /// Notice bar and tier/score panel share a slot: showing one slides the other away.
    /// </summary>
    public bool showNoticeBar
    {
        set
        {
            if (value)
            {
                HideTPanel();
                NoticeBar.Show();
            }
            else
            {
                ShowTPanel();
                NoticeBar.Hide();
            }
        }
    }

    /// <summary>
    /// A has-notice callback shows the bar and a no-notice one hides it, each sliding the tier
    /// panel the opposite way.
    /// </summary>
    void OnHasNotice(bool hasNotice)
    {
        showNoticeBar = hasNotice;
    }
}
