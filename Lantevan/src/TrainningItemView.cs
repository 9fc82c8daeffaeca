/*
 * Shows one driver card of a training lineup: an avatar, a price and a detail area with four
 * attribute bars created at runtime under MainPart. InitViewFrom fills the card from a Training
 * record, and StartValueAniminationTo animates the bars and price toward another record. The ToBe
 * methods snap the card into the main, next or previous slot, and the StartTo methods reach
 * similar states through iTween moves and scales plus an alpha fade driven by
 * SetCarDetailPanelAlpha. Awake must run before any fill or animation call, because the bars it
 * creates are used without checks.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using System;

public class TrainningItemView : MonoBehaviour
{

    /// <summary>
    /// Instantiated four times in Awake, and each instance needs a TrainingAttributeBar component.
    /// </summary>
    public GameObject PrefabAttributeBar;
    private TrainingAttributeBar powerBar;
    private TrainingAttributeBar weightBar;
    private TrainingAttributeBar gripBar;
    private TrainingAttributeBar gearBoxBar;

    #region Unity Objects
    [SerializeField]
    private NativeTextSprite LabelCarName;
    [SerializeField]
    private NativeTextSprite LabelDriverName;
    [SerializeField]
    private TrainingAvatarView AvatarView;
    [SerializeField]
    private GameObject CarDetailPanel;
    [SerializeField]
    private Sprite MainPartAttributesBG;
    [SerializeField]
    private GameObject MainPart;
    [SerializeField]
    private CurrencyIconView IcurrencyIconView;
    [SerializeField]
    private NativeTextSprite LabelValue;

    [SerializeField]
    private TPanelView panelView;

    [SerializeField]
    private RGBARectangle bgTop;
    [SerializeField]
    private Sprite BgCenterNext;
    [SerializeField]
    private Sprite AttributesBg;
    [SerializeField]
    private BrandLogoView BrandLogoView;
    #endregion

    void Awake()
    {
        powerBar = InstantiateAttributeBar();
        weightBar = InstantiateAttributeBar();
        gripBar = InstantiateAttributeBar();
        gearBoxBar = InstantiateAttributeBar();

        // Power and grip show a rise in green and a fall in red; weight and gearbox use the
        // reverse colours.
        powerBar.arrowColor = TrainingAttributeBar.ArrowColor.UpGreenDownRed;
        weightBar.arrowColor = TrainingAttributeBar.ArrowColor.UpRedDownGreen;
        gripBar.arrowColor = TrainingAttributeBar.ArrowColor.UpGreenDownRed;
        gearBoxBar.arrowColor = TrainingAttributeBar.ArrowColor.UpRedDownGreen;

        // Bars share one x and are stacked 35 units apart, from y 15 down to y -90.
        powerBar.transform.localPosition = new Vector3(-13f, 15f, -1f);
        weightBar.transform.localPosition = new Vector3(-13f, -20f, -1f);
        gripBar.transform.localPosition = new Vector3(-13f, -55f, -1f);
        gearBoxBar.transform.localPosition = new Vector3(-13f, -90f, -1f);

        powerBar.attributeName = StringConfig.GetString("LabelPower");
        weightBar.attributeName = StringConfig.GetString("LabelWeight");
        gripBar.attributeName = StringConfig.GetString("LabelGrip");
        gearBoxBar.attributeName = StringConfig.GetString("LabelGearbox");
        
        // Cards start with details collapsed; the details appear only through ToBeMain or
        // StartToBeMain.
        HideCarDetailPanel();
    }

    private TrainingAttributeBar InstantiateAttributeBar()
    {
        GameObject Instance = Instantiate(PrefabAttributeBar) as GameObject;
        TrainingAttributeBar bar = Instance.GetComponent<TrainingAttributeBar>();
        // Parenting to MainPart makes the bars show and hide together with it.
        bar.transform.parent = MainPart.transform;        
        return bar;
    }

    #region 设置界面属性
    public void InitViewFrom(Training item)
    {
        // The avatar is loaded even when the record has no car.
        AvatarView.Icon = AvatarImagesManager.LoadDefaultAvatar(item.Driver.UserHeadAvatar);

        // Without a car, the names, bars and level keep whatever they showed before.
        if (item.Car != null)
        {
            // The Car setter writes into LabelDriverName, AttributeCarLevel writes into
            // LabelCarName, and DriverName sets the brand logo, as the property bodies below show.
            this.Car = item.Car.Car.Name;
            this.AttributeCarLevel = item.Car.Car.Level;
            this.DriverName = item.Car.Car.UserName;
            // Each bar gets a value and a maximum: 1500 for power, 6500 for weight, 50000 for grip
            // and 500 for gearbox. GripPercent is cast to int, so any fraction is dropped.
            powerBar.SetValue(item.Car.Power, 1500);
            weightBar.SetValue(item.Car.Weight, 6500);
            gripBar.SetValue((int)item.Car.GripPercent, 50000);
            gearBoxBar.SetValue(item.Car.BoxType, 500);
            // The level panel shows refine plus one, so a refine of 0 displays 1.
            PanelLevel.tNumber = item.Car.Car.Refine + 1;
        }

        Color Col1 = Color.white, Col2 = Color.white;


        // A positive gold price takes precedence; a price of 0 or less switches to the dollar
        // icon, dollar colours and PriceDollar text.
        if (item.Price > 0)
        {
            IcurrencyIconView.purchaseType = PurchaseType.Gold;
            Col1 = GameConstant.GoldRGBA[0];
            Col2 = GameConstant.GoldRGBA[1];
            LabelValue.text = item.Price.ToString();
        }
        else
        {
            IcurrencyIconView.purchaseType = PurchaseType.Dollar;
            Col1 = GameConstant.DollarRGBA[0];
            Col2 = GameConstant.DollarRGBA[1];
            LabelValue.text = item.PriceDollar.ToString();
        }

        // The colour arrays hold a start and end pair, and the gradient is applied only after both
        // ends are set.
        LabelValue.textMesh.isColorGradual = true;
        LabelValue.textMesh.gradientColorStart = Col1;
        LabelValue.textMesh.gradientColorEnd = Col2;
        LabelValue.textMesh.ApplyGradient();
    }

    /// <summary>
    /// Unlike InitViewFrom, this needs item.Car to be non-null. Names and avatar stay as they are;
    /// only the bars, level and price change.
    /// </summary>
    public void StartValueAniminationTo(Training item)
    {
        powerBar.StartChageValueTo(item.Car.Power, 1500);
        weightBar.StartChageValueTo(item.Car.Weight, 6500);
        gripBar.StartChageValueTo((int)item.Car.GripPercent, 50000);
        gearBoxBar.StartChageValueTo(item.Car.BoxType, 500);
        PanelLevel.tNumber = item.Car.Car.Refine +1;

        Color Col1 = Color.white, Col2 = Color.white;


        if (item.Price > 0)
        {
            IcurrencyIconView.purchaseType = PurchaseType.Gold;
            Col1 = GameConstant.GoldRGBA[0];
            Col2 = GameConstant.GoldRGBA[1];
            LabelValue.text = item.Price.ToString();
        }
        else
        {
            IcurrencyIconView.purchaseType = PurchaseType.Dollar;
            Col1 = GameConstant.DollarRGBA[0];
            Col2 = GameConstant.DollarRGBA[1];
            LabelValue.text = item.PriceDollar.ToString();
        }

        LabelValue.textMesh.isColorGradual = true;
        LabelValue.textMesh.gradientColorStart = Col1;
        LabelValue.textMesh.gradientColorEnd = Col2;
        LabelValue.textMesh.ApplyGradient();
    }
    #endregion

    #region 属性
    public string Car
    {
        set
        {
            // Text is limited to a width of 260.
            LabelDriverName.SetTextWithLimitWidth(value, 260);
        }
    }

    public int AttributeCarLevel
    {
        set
        {
            LabelCarName.text = value.ToString();
        }
    }

    public string DriverName
    {
        set
        {
            BrandLogoView.logoName = value;
        }
    }

    public TrainingAttributeBar AttributePower
    {
        get{
            return powerBar;
        }
    }

    public TrainingAttributeBar AttributeWeight
    {
        get{
            return weightBar;
        }
    }

    public TrainingAttributeBar AttributeGrip
    {
        get{
            return gripBar;
        }
    }

    public TrainingAttributeBar AttributeGearBox
    {
        get{
            return gearBoxBar;
        }
    }

    public TPanelView PanelLevel
    {
        get
        {
            return panelView;
        }
       
    }

    public TrainingAvatarView AvatarViewer
    {
        get
        {
            return AvatarView;
        }
    }

    /// <summary>
    /// The currency icon and the price label are always shown or hidden together.
    /// </summary>
    public bool DisplayCarInfo
    {
        set
        {
            IcurrencyIconView.gameObject.SetActive(value);
            LabelValue.gameObject.SetActive(value);
        }
    }
    #endregion


    #region 动画控制
    public void HideCarDetailPanel()
    {
        // Resets the detail panel to its unstretched width; the main slot stretches it to 2.52 in
        // x.
        CarDetailPanel.transform.localScale = new Vector3(1f, 1f, 1f);
        MainPart.SetActive(false);
        MainPartAttributesBG.gameObject.SetActive(false);
    }

    private void SetCarDetailPanelAlpha(float alpha)
    {
        // iTween's onupdate calls this by name with the tweened float, so the name must match the
        // strings in StartToBeMain and StartToBeKilled.
        powerBar.alpha = alpha;
        gripBar.alpha = alpha;
        gearBoxBar.alpha = alpha;
        weightBar.alpha = alpha;

        LabelCarName.textMesh.alpha = alpha;
        LabelDriverName.textMesh.alpha = alpha;
        panelView.alpha = alpha;

        AttributesBg.meshWrapper.alpha = alpha;
        BrandLogoView.GetComponent<RectMesh>().alpha = alpha;
        
    }

    public void StartToBeMain(float delay, Action cbStart)
    {
        // All tweens share the same delay. The move to the main slot (-143, 38), the scale and the
        // detail panel's widening to x 2.52 take 0.5 s each. The fade from 0 to 1 starts 0.5 s
        // later, so with a delay of 0.2 the card moves from 0.2 to 0.7 s and the details fade in
        // from 0.7 to 1.2 s.
        iTween.MoveTo(gameObject, iTween.Hash(new object[] {"delay",delay, "position",new Vector3(-143,38,-1), "islocal",true,"time",0.5f, "onstart","OnTobeMainStart", "onstartparams",cbStart}));
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "delay",delay, "scale", new Vector3(1f, 1f, 1f), "islocal", true, "time", 0.5f }));
        iTween.ScaleTo(CarDetailPanel, iTween.Hash(new object[] { "delay",delay, "islocal", true, "scale", new Vector3(2.52f, 1f, 1f), "time", 0.5f }));
        iTween.ValueTo(gameObject, iTween.Hash(new object[] {"from",0,"to",1, "onupdatetarget",gameObject, "onupdate","SetCarDetailPanelAlpha", "time",0.5f, "delay",0.5f + delay}));
    }

    private void OnTobeMainStart(Action cb)
    {
        // Runs when the move begins: the details become active but at alpha 0, so the later fade
        // brings them in, and then the caller's callback runs.
        MainPart.SetActive(true);
        MainPartAttributesBG.gameObject.SetActive(true);
        SetCarDetailPanelAlpha(0f);
        DisplayCarInfo = true;
        AvatarViewer.ShowNickName = true;
        IsBgCenterNextShow = false;
        IsBgCenterShow = false;
     

        if (cb != null)
        { cb(); }
    }

    public void ToBeMain()
    {
        DisplayCarInfo = true;
        AvatarViewer.ShowNickName = true;
        
        // Snaps to the same end state that StartToBeMain animates toward, with full alpha.
        transform.localPosition = new Vector3(-143,38,-1);
        transform.localScale = new Vector3(1, 1, 1);
        MainPart.SetActive(true);
        MainPartAttributesBG.gameObject.SetActive(true);
        SetCarDetailPanelAlpha(1f);
        CarDetailPanel.transform.localScale = new Vector3(2.52f, 1f, 1f);

        IsBgCenterNextShow = false;
        IsBgCenterShow = false;
    }

    public void ToBeNextOne()
    {
        // The next slot is to the right at x 313, scaled to 0.8, with a grey avatar and no price
        // or nickname.
        transform.localPosition = new Vector3(313f,38f,-1);
        transform.localScale = new Vector3(0.8f,0.8f,1);
        DisplayCarInfo = false;
        AvatarViewer.ShowNickName = false;

        IsBgCenterNextShow = true;
        MainPartAttributesBG.gameObject.SetActive(false);
        IsBgCenterShow = false;

        AvatarViewer.IsGray = true;
    }

    public void StartToBeNextOne()
    {
        // Starts 40 units further right, at x 353, and slides left into the next slot over 0.5 s.
        transform.localPosition = new Vector3(313f + 40f, 38f, -1);
        transform.localScale = new Vector3(0.8f, 0.8f, 1);
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "islocal", true, "position", new Vector3(313, 38, -1), "time", 0.5f }));
        DisplayCarInfo = false;
        AvatarViewer.ShowNickName = false;
        IsBgCenterNextShow = true;
        MainPartAttributesBG.gameObject.SetActive(false);
        IsBgCenterShow = false;
        AvatarViewer.IsGray = true;
    }

    public void ToBePreOne()
    {
        // The previous slot is 200 units left of the main slot, at x -343; the avatar is not grey
        // and both background images are shown.
        transform.localPosition = new Vector3(-143 - 200f, 38, -1);
        transform.localScale = new Vector3(0.8f, 0.8f, 1);
        DisplayCarInfo = false;
        AvatarViewer.ShowNickName = false;
        IsBgCenterNextShow = true;
        MainPartAttributesBG.gameObject.SetActive(false);
        IsBgCenterShow = true;
        AvatarViewer.IsGray = false;

    }
    
    public void StartToBeDisappear()
    {
        // When the slide to x -500 ends, iTween calls OnDisappearComplete by name on this object
        // and destroys the card, so it must not be used afterward.
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "islocal", true, "position", new Vector3(-500, 38, -1), "time", 0.5f,"oncomplete","OnDisappearComplete"}));
    }

    private void OnDisappearComplete()
    {
        Destroy(gameObject);
    }

    public void StartToBeKilled(float delay, Action cb)
    {
        // The move back to the previous slot and the scale down take 1 s. The alpha fades from 1
        // to 0 during the first 0.5 s, and the detail panel shrinks back to x 1 from delay + 0.5
        // to delay + 1.
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "delay",delay, "position", new Vector3(-343, 38, -1), "islocal", true, "time", 1f, "onstart", "OnKilledStart", "onstartparams", cb }));
        iTween.ScaleTo(gameObject, iTween.Hash(new object[] { "delay",delay, "scale", new Vector3(0.8f, 0.8f, 1), "islocal", true, "time", 1f}));
        iTween.ScaleTo(CarDetailPanel, iTween.Hash(new object[] { "islocal", true, "scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "delay", 0.5f + delay }));
        iTween.ValueTo(gameObject, iTween.Hash(new object[] {"delay",delay, "from",1,"to",0, "onupdatetarget",gameObject, "onupdate","SetCarDetailPanelAlpha", "time",0.5f}));
    }

    private void OnKilledStart(Action cb)
    {
        // Runs as the move begins: the card switches to the previous-slot look, with a non-grey
        // avatar and both backgrounds, before the callback runs.
        DisplayCarInfo = false;
        AvatarViewer.ShowNickName = false;
        IsBgCenterNextShow = true;
        MainPartAttributesBG.gameObject.SetActive(false);
        IsBgCenterShow = true;

        AvatarViewer.IsGray = false;

        if (cb != null)
        { cb(); }
    }

    #endregion

    #region 仍然控制背景层图片
    /// <summary>
    /// IsBgCenterNextShow drives bgTop and IsBgCenterShow drives BgCenterNext; the next slot shows
    /// only the first, while the previous slot shows both.
    /// </summary>
    public bool IsBgCenterNextShow
    {
        set
        {
            bgTop.gameObject.SetActive(value);
        }

    }

    public bool IsBgCenterShow
    {
        set
        {
            BgCenterNext.gameObject.SetActive(value);
        }
    }
    #endregion
}
