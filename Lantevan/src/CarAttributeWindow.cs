/*
 * Builds a car stat panel from prefabs and moves it on and off screen with iTween. OnCreate makes
 * the rows and the tier panel and parents them under this transform. Callers then fill them
 * through the item properties and the setters, which pass values on to child views. Show and
 * ShowToMaster activate the window before moving it, and Hide deactivates it only after its move
 * ends.
 */
using UnityEngine;

/// <summary>
/// Slides the stat panel on and off screen. It holds five stat rows and a tier panel, all built in
/// OnCreate.
/// </summary>
public class CarAttributeWindow : MonoBehaviour
{
    public GameObject PrefabAttributeItem;
	
    private CarAttributeItem _powerItem;
    private CarAttributeItem _weightItem;
    private CarAttributeItem _gpipItem;
    private CarAttributeItem _gearItem;
    private CarAttributeItem _maxSpeedItem;

    public GameObject appreciate;

    [SerializeField]
    private BrandLogoView _logoView;

    [SerializeField]
    private NativeTextSprite _typeName;

    [SerializeField]
    private NativeTextSprite _brandName;

    [SerializeField]
    private GameObject PrefabTPanel;

    private TPanelView _tierPanel;

    /// <summary>
    /// Duration in seconds of the Show and Hide slides. ShowToMaster uses its own 0.5 seconds.
    /// </summary>
    private float _aniTimeMove = 1.0f;

    /// <summary>
    /// Must run before any item property is used; the rows exist only after this. Row positions
    /// step about 42.5 units down.
    /// </summary>
    public void OnCreate()
    {
        // Power, grip and max speed use UpGreenDownRed, so a pending gain shows green. Weight and
        // gearbox use UpRedDownGreen, so a gain there shows red. Setting attributeType picks each
        // row's icon by enum index.
        _powerItem = CreateItem(StringConfig.GetString("LabelPower"), 0, new Vector3(0, 56, -1));
        _powerItem.SetTrendingType(CarAttributeItem.TrendingType.UpGreenDownRed);
        _powerItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Power;
        _weightItem = CreateItem(StringConfig.GetString("LabelWeight"), 0, new Vector3(0, 13.5f, -1));
        _weightItem.SetTrendingType(CarAttributeItem.TrendingType.UpRedDownGreen);
        _weightItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Weight;
        _gpipItem = CreateItem(StringConfig.GetString("LabelGrip"), 0, new Vector3(0, -29, -1));
        _gpipItem.SetTrendingType(CarAttributeItem.TrendingType.UpGreenDownRed);
        _gpipItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Grip;
        _gearItem = CreateItem(StringConfig.GetString("LabelGearbox"), 0, new Vector3(0, -71.5f, -1));
        _gearItem.SetTrendingType(CarAttributeItem.TrendingType.UpRedDownGreen);
        _gearItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.GearBox;
        _maxSpeedItem = CreateItem(StringConfig.GetString("ComponentPropertyMaxSpeed"), 0, new Vector3(0, -114, -1));
        _maxSpeedItem.SetTrendingType(CarAttributeItem.TrendingType.UpGreenDownRed);
        _maxSpeedItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.MaxSpeed;


        // The tier panel is scaled to 80% and placed above and right of the first row, which sits
        // at y 56.
        _tierPanel = (Instantiate(PrefabTPanel) as GameObject).GetComponent<TPanelView>();
        _tierPanel.transform.parent = transform;
        _tierPanel.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
        _tierPanel.transform.localPosition = new Vector3(56, 140, -4);

        // Starts hidden and off screen to the left; Show makes it visible and slides it in.
        gameObject.SetActive(false);
        transform.localPosition = new Vector3(-660, 20, -1);
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// The name is set and the row is positioned, then SetTrending(0, 0) hides its arrow and
    /// overlay bar, so every row starts with no pending change.
    /// </summary>
    private CarAttributeItem CreateItem(string name, int value, Vector3 localPos)
    {
        GameObject go = Instantiate(PrefabAttributeItem) as GameObject;
        go.transform.parent = transform;
        CarAttributeItem item = go.GetComponent<CarAttributeItem>();
        item.SetName(name);
        item.transform.localPosition = localPos;
        item.SetTrending(0, 0);
        return item;
    }

    /// <summary>
    /// Passing zero for both values hides the arrow and overlay on each row. This needs OnCreate to
    /// have run, or the rows are still null.
    /// </summary>
    public void DisableTrending()
    {
        _gpipItem.SetTrending(0, 0);
        _weightItem.SetTrending(0, 0);
        _gearItem.SetTrending(0, 0);
        _powerItem.SetTrending(0, 0);
        _maxSpeedItem.SetTrending(0, 0);
    }

    public TPanelView tierPanel
    {
        get { return _tierPanel; }
    }

    public CarAttributeItem gripItem
    {
        get { return this._gpipItem; }
    }

    public CarAttributeItem weightItem
    {
        get { return this._weightItem; }
    }

    public CarAttributeItem gearItem
    {
        get { return this._gearItem; }
    }

    public CarAttributeItem maxSpeedItem
    {
        get { return this._maxSpeedItem; }
    }

    public CarAttributeItem powerItem
    {
        get { return this._powerItem; }
    }

    public int appreciateCount
    {
        set
        {
            // Expects a child named "Number" under appreciate.
            appreciate.transform.Find("Number").GetComponent<NativeTextSprite>().text = value + "";
        }
    }

    public bool isAppreciateVisible
    {
        set { appreciate.SetActive(value); }
    }

    public string logoName
    {
        set { _logoView.logoName = value; }
    }

    public string typeName
    {
        set
        {
            _typeName.SetTextWithLimitWidth(value, 100);
        }
    }

    public string brandName
    {
        set { _brandName.text = value; }
    }

    public void Hide()
    {
        // The oncomplete callback deactivates the object only once the slide-out finishes.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-626.3f, 20.0f, -2f), "islocal", true, "time",
            _aniTimeMove, "oncomplete", "OnHideComplete"));
    }

    /// <summary>
    /// iTween finds this method by name through the "oncomplete" key, so renaming it leaves Hide
    /// moving the window without ever deactivating it.
    /// </summary>
    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The target x is 300 units right of Hide's target. After OnCreate the window sits at x -660,
    /// so the first Show slides in from a bit further left than later ones.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-326.3f, 20.0f, -2f), "islocal", true, "time", _aniTimeMove));
    }

    /// <summary>
    /// Goes to a different spot (-227, 0) in a fixed 0.5 seconds. It has no matching hide move, so
    /// Hide later slides it to the usual off-screen point.
    /// </summary>
    public void ShowToMaster()
    {
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-227.0f, 0.0f, -2f), "islocal", true, "time", 0.5f));
    }
}
