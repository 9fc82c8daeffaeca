/*
 * Shows the garage's pending design order as two rows, one for the colour and one for the decal,
 * and enables the OK button only while some row differs from what is equipped. Show slides the
 * panel in. It picks the colour and decal settings that match the values held in
 * CustomizeOrderRecoder and passes them to SetColorItem and then SetDecalItem. Each setter creates
 * its row the first time it runs, works out the row's status and price, and refreshes the button.
 * Closing a row restores the recorded value and calls the setter again as owned and free, so the
 * row falls back to Equiped. A decal on sale shifts the layout and shows a sale bar with a
 * countdown.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GarageOrderList : MonoBehaviour
{
	public GameObject PrefabOrderItem;

	/// <summary>
	/// Found as the "OK" child in Awake. Its shader and touchability are switched only by
	/// isSaveButtonEnable.
	/// </summary>
	private Sprite _okBtn;
	private TouchableObject _touch;

	private DesignOrderItem _colorItem;
	private DesignOrderItem _decalItem;
	/// <summary>
	/// Set by InitOrderList_Sale and InitOrderList_Normal. Layout reads it to choose the decal
	/// row's height.
	/// </summary>
	private bool _isDecalSale = false;

	/// <summary>
	/// Each row is added at most once, guarded by _isColorInList and _isDecalInList. DeleteItem
	/// clears the matching flag so the row can be added again.
	/// </summary>
	private List<DesignOrderItem> _itemList = new List<DesignOrderItem>();

	[SerializeField]
	private ColorDesignBox _colorDesignBox;
	[SerializeField]
	private DecalDesignBox _decalDesignBox;
	[SerializeField]
	private DecalBonusPanelView _decalBonusPanel;

	[SerializeField]
	private Sprite _bg;

	/// <summary>
	/// Slide time in seconds, used for both showing and hiding. The delay below applies only when
	/// showing.
	/// </summary>
	private float _aniTimeMove = 0.5f;
	private float _delayTimeMove = 0.3f;

	private bool _isColorInList = false;
	private bool _isDecalInList = false;

	[SerializeField]
	private AwardView _bonusOfDecal;

	[SerializeField]
	private GameObject _saleBar;
	[SerializeField]
	private GameObject PrefabSaleLabel;
	private SaleLabelView _saleLabel;

	[SerializeField]
	private GameObject PrefabSaleTimeCount;
	private SaleTimeCountView _saleTimeCount;

	void Awake ()
	{
		_touch = _bg.GetComponent<TouchableObject>();
		_touch.SetDownEvent(() => true);
        _okBtn = transform.Find("OK").GetComponent<Sprite>();
        transform.Find("OK/Text").GetComponent<NativeTextSprite>().text = StringConfig.GetString("LabelSave");
        // This click can only fire while UpdateSaveButtonStatus has made the button touchable.
        _okBtn.touchableObject.SetClickEvent(delegate () {
            GarageController.ConfirmDesign();
        });

        // The sale label and countdown are built once and parented to the sale bar. That bar is
        // visible only while SetDecalItem has the decal in its Sale state.
        _saleLabel = (Instantiate(PrefabSaleLabel) as GameObject).GetComponent<SaleLabelView>();
        _saleLabel.transform.parent = _saleBar.transform;
        _saleLabel.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        _saleLabel.transform.localPosition = new Vector3(67.5f, -8.5f, -1);
        _saleLabel.isSaleTextActive = true;
       
        _saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
        _saleTimeCount.transform.parent = _saleBar.transform;
        _saleTimeCount.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        _saleTimeCount.transform.localPosition = new Vector3(-75, -20, -1);

        // The event is static, so OnDestroy must remove this handler.
        CustomizeOrderRecoder.delegateOnColorAndDecalDone += OnColorAndDecalDone;
    }

    void OnDestroy()
    {
        CustomizeOrderRecoder.delegateOnColorAndDecalDone -= OnColorAndDecalDone;
    }

    void Start()
    {
        // Places the panel at x 530, the same x that _Hide moves to. Show slides it to x 320.
        var endPos = Camera2D.instance.FitPosition(new Vector3(530, -110, -1));
        transform.localPosition = endPos;
        gameObject.SetActive(false);
    }

    void CreateColorItem()
    {
        var item = (Instantiate(PrefabOrderItem) as GameObject).GetComponent<DesignOrderItem>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.transform.localScale = new Vector3(1, 1, 1);

        item.imageIcon = GarageAssetManager.LoadImage("color_label");

        // Restores the recorded colour and moves the selector frame back. It then re-runs
        // SetColorItem as owned at cost 0, so the status is recomputed (Equiped once the colour no
        // longer differs) and the button is refreshed.
        item.SetCloseEvent(delegate () {
            //color
            CustomizeOrderRecoder.RestoreColor();
            _colorDesignBox.SelectedFrameGoBack();
            SetColorItem(CustomizeOrderRecoder.newColor, 
                isOwned: true,
                purchaseType: PurchaseType.Dollar,
                cost: 0);
        });

        _colorItem = item;
    }

    /// <summary>
    /// The decal row gets no close handler here. HandleDecalSale attaches one on every SetDecalItem
    /// call, because the handler depends on whether the decal is on sale.
    /// </summary>
    void CreateDecalItem()
    {
        var item = (Instantiate(PrefabOrderItem) as GameObject).GetComponent<DesignOrderItem>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.transform.localScale = new Vector3(1, 1, 1);

        _decalItem = item;
    }

    /// <summary>
    /// Both rows must already exist, which Show ensures by calling both setters. The button ends up
    /// disabled because both rows are Equiped.
    /// </summary>
    public void OnColorAndDecalDone(Color color, int decalId)
    {
        _colorItem.status = DesignOrderItem.Status.Equiped;
        _decalItem.status = DesignOrderItem.Status.Equiped;
        UpdateSaveButtonStatus();
    }

    bool isSaveButtonEnable
    {
        // Write-only. False greys the button with a greyscale shader and makes it untouchable.
        set
        {
            if (value)
            {
                _okBtn.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _okBtn.touchableObject.isTouchAble = true;
            }
            else
            {
                _okBtn.ChangeShaderTo("DragRacing/GreyScale");
                _okBtn.touchableObject.isTouchAble = false;
            }
        }
    }

    /// <summary>
    /// Status precedence: an unchanged colour is Equiped; otherwise owned gives Owned, cost 0 gives
    /// Free, and anything else is NotFree. The shown cost is the ceiling of cost times the VIP
    /// ColorDecalDiscount factor, e.g. 150 × 0.85 = 127.5, shown as 128. The colour row's discount
    /// is always 1.
    /// </summary>
    public void SetColorItem(Color color, bool isOwned, PurchaseType purchaseType, int cost)
    {
        if (_colorItem == null)
        {
            CreateColorItem();
        }

        if (!CustomizeOrderRecoder.isColorDifferent)
        {
            _colorItem.status = DesignOrderItem.Status.Equiped;
        }
        else if (isOwned)
        {
            _colorItem.status = DesignOrderItem.Status.Owned;
        }
        else if(cost == 0)
        {
            _colorItem.status = DesignOrderItem.Status.Free;
        }
        else
        {
            _colorItem.status = DesignOrderItem.Status.NotFree;
        }

        _colorItem.color = color;
        _colorItem.purchaseType = purchaseType;
        _colorItem.discount = 1;
        _colorItem.costValue = Mathf.CeilToInt((float)(cost * UserProfile.vipFavour.ColorDecalDiscount));

        if (!_isColorInList)
        {
            _itemList.Add(_colorItem);
            _isColorInList = true;
        }

        UpdateSaveButtonStatus();
    }

    /// <summary>
    /// The decal counts as on sale when discount is below 1, but an owned decal is laid out as not
    /// on sale. The sale bar is hidden first and shown again only in the Sale branch. Status
    /// precedence: unchanged gives Equiped, then Owned, then Sale, then Free for cost 0, then
    /// NotFree. A sale is therefore chosen even when the cost is 0.
    /// </summary>
    public void SetDecalItem(int decalID, bool isOwned, PurchaseType purchaseType, int cost, double discount, int decalBonus, int secondsRemain)
    {
        bool isSale = (discount < 1)? true : false;

        if (_decalItem == null)
        {
            CreateDecalItem();
        }
        
        if (isOwned)
        {
            HandleDecalSale(_decalItem, false);
        }
        else
        {
            HandleDecalSale(_decalItem, isSale);
        }

        _saleBar.SetActive(false);

        if (!CustomizeOrderRecoder.isDecalDifferent)
        {
            _decalItem.status = DesignOrderItem.Status.Equiped;
        }
        else if (isOwned)
        {
            _decalItem.status = DesignOrderItem.Status.Owned;
        }
        else if (isSale)
        {
            _decalItem.status = DesignOrderItem.Status.Sale;
            _saleBar.SetActive(true);

            // Counts down secondsRemain and removes the decal's sale through DiscountController
            // when it ends. The label shows the reduction, e.g. a discount of 0.7 gives 0.3.
            var secTime = TimeSpan.FromSeconds(secondsRemain);
            StartTimeCount(secTime, () =>
            {
                DiscountController.RemoveDecalSale(decalID);
            });
            _saleLabel.percent = 1-discount;
        }
        else if (cost == 0)
        {
            _decalItem.status = DesignOrderItem.Status.Free;
        }
        else
        {
            _decalItem.status = DesignOrderItem.Status.NotFree;
        }

        // A negative id means no decal: the icon shows the no-decal image and the bonus is 0.
        // purchaseType, discount and costValue are left as they were.
        if (decalID < 0)
        {
            _decalItem.SetIconToNoDecal();

            _bonusOfDecal.awardType = AwardType.Dollor;
            _bonusOfDecal.awardValue = 0;
        }
        else
        {
            // The icon is assigned in an asynchronous callback, so it can appear after this method
            // returns.
            DecalManager.LoadDecalUIAsync(decalID, delegate (TextureRegion image)
            {
                _decalItem.imageIcon = image;
            });

            _decalItem.purchaseType = purchaseType;
            _decalItem.discount = discount;
            _decalItem.costValue = Mathf.CeilToInt((float)(cost * UserProfile.vipFavour.ColorDecalDiscount));

            _bonusOfDecal.awardType = AwardType.Dollor;
            _bonusOfDecal.awardValue = decalBonus;
        }

        if (!_isDecalInList)
        {
            _itemList.Add(_decalItem);
            _isDecalInList = true;
        }

        // Layout moves both rows, so SetColorItem must have run first, as it does in Show.
        Layout();
        UpdateSaveButtonStatus();
    }

    /// <summary>
    /// The button is disabled only when neither row exists with a status other than Equiped; one
    /// active row is enough to enable it.
    /// </summary>
    void UpdateSaveButtonStatus()
    {
        if (_colorItem == null || _colorItem.status == DesignOrderItem.Status.Equiped)
        {
            if (_decalItem == null || _decalItem.status == DesignOrderItem.Status.Equiped)
            {
                isSaveButtonEnable = false;
                return;
            }
        }

        isSaveButtonEnable = true;
    }

    /// <summary>
    /// Activates the panel and stops any running _Hide so that it cannot deactivate the panel
    /// mid-show. It then slides the panel to x 320 after _delayTimeMove. The first setting that
    /// matches the recorded new colour or decal id is used. If none matches, a freshly constructed
    /// setting is passed.
    /// </summary>
    public void Show(List<ColorDesignBox.ColorItemSetting> colors, List<DecalDesignBox.DecalItemSetting> decals)
    {
        gameObject.SetActive(true);

        StopAllCoroutines();
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(320, this.transform.localPosition.y, this.transform.localPosition.z), "time", _aniTimeMove, "delay", _delayTimeMove));
        ColorDesignBox.ColorItemSetting colorItem = new ColorDesignBox.ColorItemSetting();
        DecalDesignBox.DecalItemSetting decalItem = new DecalDesignBox.DecalItemSetting();

        for (int i = 0; i < colors.Count; ++i)
        {
            if (colors[i].color == CustomizeOrderRecoder.newColor)
            {
                colorItem = colors[i];
                break;
            }
        }

        for (int i = 0; i < decals.Count; ++i)
        {
            if (decals[i].decalID == CustomizeOrderRecoder.newDecalId)
            {
                decalItem = decals[i];
                break;
            }
        }

        SetColorItem(colorItem.color, colorItem.isOwned, colorItem.purchaseType, colorItem.costValue);
        SetDecalItem(decalItem.decalID, decalItem.isOwned, decalItem.purchaseType, decalItem.costValue, decalItem.discount, decalItem.bonus, decalItem.secondsRemain);
    }

    /// <summary>
    /// Only the decal row moves: it sits at y 108.5 normally and at y 114 for a sale. The colour
    /// row stays at y 70.
    /// </summary>
    void Layout()
    {
        if(!_isDecalSale)
        {
            _colorItem.transform.localPosition = new Vector3(0, 70, -1);
            _decalItem.transform.localPosition = new Vector3(0, 108.5f, -1);
        }
        else
        {
            _colorItem.transform.localPosition = new Vector3(0, 70, -1);
            _decalItem.transform.localPosition = new Vector3(0, 114f, -1);            
        }
    }

    /// <summary>
    /// Any item that is not the colour row is treated as the decal row.
    /// </summary>
    void DeleteItem(DesignOrderItem item)
    {
        _itemList.Remove(item);
        if (item == _colorItem)
        {
            _isColorInList = false;
        }
        else
        {
            _isDecalInList = false;
        }
        item.gameObject.SetActive(false);

        Layout();
    }

    /// <summary>
    /// Stops the other coroutines first so that a new hide or show replaces the running animation.
    /// </summary>
    public void Hide()
    {
        StopAllCoroutines();
        StartCoroutine(_Hide());
    }

    IEnumerator _Hide()
    {
        // Moves without a delay. The wait below lasts the same time, so the panel deactivates once
        // the slide has finished.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(530, this.transform.localPosition.y, this.transform.localPosition.z), "time", _aniTimeMove));
        yield return new WaitForSeconds(_aniTimeMove);
        gameObject.SetActive(false);
    }

    void InitOrderList_Normal()
    {
        _isDecalSale = false;
        
        // The bonus sits at y 141.5 here and at 147 in the sale layout. That 5.5 gap matches the
        // decal row's shift from 108.5 to 114.
        _bonusOfDecal.transform.localPosition = new Vector3(5, 115f+26.5f, -1);
    }

    void InitOrderList_Sale()
    {
        _isDecalSale = true;
              

        _bonusOfDecal.transform.localPosition = new Vector3(5, 120.5f+26.5f, -1);       
    }

    /// <summary>
    /// Replaces the decal row's close handler on every call, capturing isSale. Closing a row that
    /// was on sale resets the layout to normal first. The handler then calls SetDecalItem with
    /// discount 1, so the row is no longer treated as on sale.
    /// </summary>
    void HandleDecalSale(DesignOrderItem decalItem, bool isSale)
    {
        if(isSale)
        {
            InitOrderList_Sale();
        }
        else
        {
            InitOrderList_Normal();
        }

        decalItem.SetCloseEvent(delegate () {
            if(isSale)
            {
                InitOrderList_Normal();
            }

            //decal
            CustomizeOrderRecoder.RestoreDecal();
            _decalDesignBox.SelectedFrameGoBack();
            SetDecalItem(CustomizeOrderRecoder.newDecalId,
                isOwned: true,
                purchaseType: PurchaseType.Dollar,
                cost: 0,
                discount: 1,
                decalBonus: 0,
                secondsRemain: 0);
        });
    }

    void StartTimeCount(TimeSpan time, Action onDone)
    {
        _saleTimeCount.StartTimeCount(time, onDone);
    }
}
