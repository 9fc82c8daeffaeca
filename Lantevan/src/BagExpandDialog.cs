/*
 * Shows a storage expansion offer. Setup takes a BagExpandDialogSetting, fills in the title, the
 * level and capacity changes and the price, then wires the buttons; each button runs its optional
 * action and then hides. The title view is created from a prefab on first use and reused
 * afterwards. Either the abandon button or the no button is visible, never both. OnShow scales the
 * dialog in over a mask that fades to 0.7 alpha.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class BagExpandDialogSetting
{
    public string title = "WarehouseTitle";
    public int fromLevel;
    public int toLevel;
    public int fromCapacity;
    public int toCapacity;
    public Action onNo = null;
    public Action onBuy = null;
    public Lantevan.JallaBex.Protocol.Common.PurchaseType purchaseType = Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold;
    public int purchaseValue = 0;
    /// <summary>
    /// When true, the abandon button replaces the no button.
    /// </summary>
    public bool showAbandonBtn = false;
    public Action onAbandon = null;
}
public class BagExpandDialog : IDialog
{
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject PrefabDialogTitle;
    private DialogTitleView _dialogTitle;
    [SerializeField]
    private NativeTextSprite _levelDes;
    [SerializeField]
    private NativeTextSprite _capacityDes;
    [SerializeField]
    private CommonButton _noBtn;
    [SerializeField]
    private CommonButton _buyBtn;
    [SerializeField]
    private PurchaseView _purchaseBar;
    [SerializeField]
    private CommonButton _abandonBtn;

    public void Setup(BagExpandDialogSetting setting)
    {
        // The title is fitted to a width of 400 at a default scale of 0.8 after its text is set.
        dialogTitle.SetTitle(setting.title, true);
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 0.8f;
        dialogTitle.scaleFit.Fit();
        SetDetail(setting.fromLevel, setting.toLevel, setting.fromCapacity, setting.toCapacity);
        SetNoEvent(setting.onNo);
        SetBuyEvent(setting.onBuy);
        SetBuyPrice(setting.purchaseType, setting.purchaseValue);
        showAbadonBtn = setting.showAbandonBtn;
        SetAbandonEvent(setting.onAbandon);
    }
    DialogTitleView dialogTitle
    {
        get { 
            // Instantiated once and parented under _dialog at (0,97,-1); later reads return the
            // same view.
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
            }
            return _dialogTitle;
        }
    }
    private void SetDetail(int fromLevel, int toLevel, int fromCapacity, int toCapacity)
    {
        // Shows, for example, "3 → 4" for levels 3 and 4.
        _levelDes.text = fromLevel + " → " + toLevel;
        _capacityDes.text = fromCapacity + " → " + toCapacity;
    }
    private void SetNoEvent(Action action)
    {
        _noBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
            Hide();
        });
    }
    private void SetBuyEvent(Action action)
    {
        _buyBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
            Hide();
        });
    }
    private bool showAbadonBtn
    {
        set
        {
            _abandonBtn.gameObject.SetActive(value);
            // The two buttons swap: true shows abandon and hides no.
            _noBtn.gameObject.SetActive(!value);
        }
    }
    private void SetAbandonEvent(Action action)
    {
        _abandonBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
            Hide();
        });
    }
    private void SetBuyPrice(PurchaseType type, int value)
    {
        _purchaseBar.purchaseType = type;
        _purchaseBar.purchaseValue = value;
        // The icon goes left by half of the scaled text width plus 40, so a width of 60 at scale 1
        // gives x = -50. The width is read after the type and value are assigned, so it reflects
        // the text those setters leave.
        var purchaseIconX = (_purchaseBar.textValue.textMesh.LocalSize.x * _purchaseBar.textValue.transform.localScale.x + 40)/-2;
        _purchaseBar.icon.transform.localPosition = new Vector3(purchaseIconX, 0.7f, 0);
        _purchaseBar.transform.localPosition = new Vector3(49.1f, 0,-1);
    }
    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by name with an alpha rising from 0 to 0.7 over the same 0.2
        // s.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}
