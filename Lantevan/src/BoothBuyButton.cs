/*
 * Shows a buy panel with a dollar button, a gold button or both. Each button has a current price
 * and, when discounted, the original price, a sale-percentage label and a sale countdown. Callers
 * should set currencyStatus first: it rearranges the title and buttons, and the SetCost methods
 * read it to place the sale widgets. isLocked changes the title text, and Show applies a greyscale
 * or normal shader to all children before sliding the panel in from off-screen. Hide disables
 * touches and slides the panel out, deactivating it when the tween completes; Load creates a new
 * instance from the UI prefab.
 */
using UnityEngine;
using System;

public class BoothBuyButton : BaseMonoBehaviour
{
    public enum CurrencyStatus
    {
        Dollar,
        Gold,
        DollarAndGold
    }

    [SerializeField]
    private GameObject _bg;
    [SerializeField]
    private GameObject _bgBig;
    [SerializeField]
    private GameObject _or;

    [SerializeField]
    private NativeTextSprite _title;
    [SerializeField]
    private CommonButton _buyButtonDollar;
    [SerializeField]
    private CommonButton _buyButtonGold;

    [SerializeField]
    private TextSprite _dollarOrigin;
    [SerializeField]
    private TextSprite _dollarNow;
    [SerializeField]
    private TextSprite _goldOrigin;
    [SerializeField]
    private TextSprite _goldNow;

    [SerializeField]
    private GameObject PrefabSaleLabel;
    /// <summary>
    /// Created in Awake and shared by both currencies, so whichever SetCost call runs last decides
    /// whether the sale label and countdown are visible.
    /// </summary>
    private SaleLabelView _saleLabel;

    [SerializeField]
    private GameObject PrefabSaleTimeCount;
    private SaleTimeCountView _saleTimeCount;

    private CurrencyStatus _currencyStatus;

    /// <summary>
    /// Slide duration and the delay before Show's slide-in, both in seconds.
    /// </summary>
    private float _aniTimeMove = 0.2f;
    private float _delayTimeMove = 0.2f;
    private bool _isLocked;
    /// <summary>
    /// True from Hide until Disable runs, so repeated Hide calls during the slide-out are ignored.
    /// </summary>
    private bool _isOnHiding;

    void Awake()
    {
        _saleLabel = (Instantiate(PrefabSaleLabel) as GameObject).GetComponent<SaleLabelView>();
        _saleLabel.transform.parent = transform;
        _saleLabel.transform.localPosition = new Vector3(0, 0, -1);
        _saleLabel.gameObject.SetActive(false);

        _saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
        _saleTimeCount.transform.parent = transform;
        _saleTimeCount.transform.localScale = new Vector3(0.75f, 0.75f, 1);
        _saleTimeCount.transform.localPosition = new Vector3(0, 0, -1);
        _saleTimeCount.gameObject.SetActive(false);
        
        // Starts at the off-screen position Hide returns to, so Show always slides in from the
        // right to x = 325.
        transform.localPosition = new Vector3(525, -60, -1);
        _title.text = StringConfig.GetString("LabelBuyNow");   
    }

    public CurrencyStatus currencyStatus
    {
        get { return _currencyStatus; }
        set 
        {
            _currencyStatus = value;
            // Each button is hidden only when the status names the other currency. DollarAndGold
            // shows both buttons, with the big background and the "or" separator.
            _buyButtonDollar.gameObject.SetActive(value != CurrencyStatus.Gold);
            _buyButtonGold.gameObject.SetActive(value != CurrencyStatus.Dollar);

            _bg.SetActive(value != CurrencyStatus.DollarAndGold);
            _bgBig.SetActive(value == CurrencyStatus.DollarAndGold);
            _or.SetActive(value == CurrencyStatus.DollarAndGold);

            switch (value)
            {
                case CurrencyStatus.Dollar:
                    {
                        _title.transform.localPosition = new Vector3(0, 62.5f, -1);
                        _buyButtonDollar.transform.localPosition = new Vector3(0, -13.5f, -1);
                        break;
                    }
                case CurrencyStatus.Gold:
                    {
                        _title.transform.localPosition = new Vector3(0, 62.5f, -1);
                        _buyButtonGold.transform.localPosition = new Vector3(0, -13.5f, -1);
                        break;
                    }
                case CurrencyStatus.DollarAndGold:
                    {
                        // With both buttons the title moves up to y = 140, and the dollar button
                        // sits 78 units above the gold one.
                        _title.transform.localPosition = new Vector3(0, 140f, -1);
                        _buyButtonDollar.transform.localPosition = new Vector3(0, 64.5f, -1);
                        _buyButtonGold.transform.localPosition = new Vector3(0, -13.5f, -1);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Prices are rounded up to whole units. For example, originCost 99.5 with discount 0.8 shows
    /// 100 as the original price, ceil(79.6) = 80 as the current price, and a sale label of 0.2.
    /// </summary>
    public void SetCostDollar(double originCost, double discount)
    {
        // A discount below 1 counts as a sale. A discount of 1 or more hides the original price
        // and the sale widgets.
        _dollarOrigin.gameObject.SetActive(discount < 1);
        _dollarOrigin.text = Mathf.CeilToInt((float)originCost).ToString();
        _dollarNow.text = Mathf.CeilToInt((float)(originCost * discount)).ToString();

        if (discount < 1)
        {
            _saleLabel.gameObject.SetActive(true);
            _saleTimeCount.gameObject.SetActive(true);
            _saleLabel.percent = 1-discount;

            // The sale layout shifts the title left by 31 to make room for the sale label and
            // countdown, at the height set by currencyStatus.
            if (_currencyStatus == CurrencyStatus.DollarAndGold)
            {
                _title.transform.localPosition = new Vector3(-31f, 140f, -1f);
                _saleLabel.transform.localPosition = new Vector3(58, 140, -1);
                _saleTimeCount.transform.localPosition = new Vector3(-75, 151, -1);
            }
            else
            {
                _title.transform.localPosition = new Vector3(-31, 62.5f, -1);
                _saleLabel.transform.localPosition = new Vector3(58, 62.5f, -1);
                _saleTimeCount.transform.localPosition = new Vector3(-75,73.5f, -1); 
            }

            // On sale, the current and original prices are scaled to 0.8 and stacked, with the
            // current price above.
            _dollarNow.transform.localPosition = new Vector3(19, 19.5f, -1f);
            _dollarNow.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            _dollarOrigin.transform.localPosition = new Vector3(19, -1, -1);
            _dollarOrigin.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }
        else
        {
            _saleLabel.gameObject.SetActive(false);
            _saleTimeCount.gameObject.SetActive(false);

            // Without a sale only the current price is shown, at full scale and slightly lower.
            _dollarNow.transform.localPosition = new Vector3(19, 12.5f, -1);
            _dollarNow.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Mirrors SetCostDollar for the gold button and writes to the same shared sale label and
    /// countdown.
    /// </summary>
    public void SetCostGold(double originCost, double discount)
    {
        _goldOrigin.gameObject.SetActive(discount < 1);
        _goldOrigin.text = Mathf.CeilToInt((float)originCost).ToString();
        _goldNow.text = Mathf.CeilToInt((float)(originCost * discount)).ToString();

        if (discount < 1)
        {
            _saleLabel.gameObject.SetActive(true);
            _saleTimeCount.gameObject.SetActive(true);
            _saleLabel.percent = (float)(1 - discount);

            if (_currencyStatus == CurrencyStatus.DollarAndGold)
            {
                _title.transform.localPosition = new Vector3(-31f, 140f, -1f);
                _saleLabel.transform.localPosition = new Vector3(58, 140, -1);
                _saleTimeCount.transform.localPosition = new Vector3(-75, 151, -1);
            }
            else
            {
                _title.transform.localPosition = new Vector3(-31, 62.5f, -1);
                _saleLabel.transform.localPosition = new Vector3(58, 62.5f, -1);
                _saleTimeCount.transform.localPosition = new Vector3(-75,73.5f, -1);
            }
            _goldNow.transform.localPosition = new Vector3(19, 19.5f, -1f);
            _goldNow.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            _goldOrigin.transform.localPosition = new Vector3(19, -1, -1);
            _goldOrigin.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }
        else
        {
            _saleLabel.gameObject.SetActive(false);
            _saleTimeCount.gameObject.SetActive(false);

            _goldNow.transform.localPosition = new Vector3(19, 12.5f, -1);
            _goldNow.transform.localScale = Vector3.one;
        }
    }

    public CommonButton buyButtonDollar
    {
        get
        {
            return _buyButtonDollar;
        }
    }
    public CommonButton buyButtonGold
    {
        get
        {
            return _buyButtonGold;
        }
    }

    /// <summary>
    /// Forwards to the sale countdown view created in Awake.
    /// </summary>
    public void StartTimeCount(TimeSpan time, Action onDone)
    {
        _saleTimeCount.StartTimeCount(time, onDone);
    }
    
    /// <summary>
    /// Changes only the title text. The greyscale look is applied by the next Show.
    /// </summary>
    public bool isLocked
    {
        get { return _isLocked; }
        set 
        {
            _isLocked = value;
            if (value)
            {
                _title.text = StringConfig.GetString("LabelCost");
            }
            else
            {
                _title.text = StringConfig.GetString("LabelBuyNow");
            }
        }
    }

    /// <summary>
    /// BroadcastMessage calls ChangeShaderTo on this object and its children. DontRequireReceiver
    /// lets objects without that method be skipped without error.
    /// </summary>
    private void SetButtonsLockStatus(bool isLocked)
    {
        if (isLocked)
        {
            BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
        }
    }

    #region Immer
    public void Show()
    {
        // The lock shader is applied both before and after the object is activated.
        SetButtonsLockStatus(isLocked);
        _isOnHiding = false;
        _buyButtonDollar.touchableObject.isTouchAble = true;
        _buyButtonGold.touchableObject.isTouchAble = true;
        gameObject.SetActive(true);
        SetButtonsLockStatus(isLocked);
        // Stopping a running Hide tween here also drops its Disable callback; clearing _isOnHiding
        // earlier lets Hide run again.
        iTween.Stop(gameObject);
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(325, -60, -1),
            "islocal", true,
            "time", _aniTimeMove,
            "delay", _delayTimeMove,
            "easeType", iTween.EaseType.easeOutCubic
            ));
    }

    public void Hide()
    {
        // Ignored when the panel is already inactive or in the middle of sliding out.
        if (!gameObject.activeSelf || _isOnHiding)
        {
            return;
        }
        _isOnHiding = true;
        // Touches are switched off at once, so taps during the slide-out do not reach the buttons.
        _buyButtonDollar.touchableObject.isTouchAble = false;
        _buyButtonGold.touchableObject.isTouchAble = false;
        iTween.Stop(gameObject);
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(525, -60, -1),
            "islocal", true,
            "time", _aniTimeMove,
            "easetype",iTween.EaseType.easeInCubic,
            "oncomplete", "Disable"
            ));
    }

    void Disable()
    {
        gameObject.SetActive(false);
        _isOnHiding = false;
    }

    /// <summary>
    /// Each call instantiates a new copy, which Awake places at the off-screen position.
    /// </summary>
    public static BoothBuyButton Load()
    {
        return (Instantiate(UIPrefabManager.Load("Booth/BuyButton", false, false)) as GameObject).GetComponent<BoothBuyButton>();
    }
    #endregion
}
