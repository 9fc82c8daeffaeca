/*
 * Connects the colour and decal picker boxes to the order list and to the static
 * CustomizeOrderRecoder. When a picker reports a selection, the view records the new colour or
 * decal, updates the matching order-list row, and stores the price to charge, which is zero for
 * owned items. Awake subscribes to both pickers and to the static GarageController confirm event,
 * and OnDestroy removes all three, so a destroyed view stays off the static event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DesignView : MonoBehaviour
{

    [SerializeField]
    private ColorDesignBox _colorDesignBox;
    [SerializeField]
    private DecalDesignBox _decalDesignBox;

    [SerializeField]
    private GarageOrderList _orderList;
    [SerializeField]
    private DecalBonusPanelView _decalBonusPanel;

    public event Action<int, ColorDesignBox.ColorItemSetting> delegateOnColorSelected;
    public event Action<int, DecalDesignBox.DecalItemSetting> delegateOnDecalSelected;

    private void Awake()
    {
        _colorDesignBox.delegateOnItemSelected += OnColorSelected;
        _decalDesignBox.delegateOnItemSelected += OnDecalSelected;
        transform.localPosition = new Vector3(0, 0, -3);

        GarageController.delegateOnConfirmDesign += OnConfirmDesign;
    }

    private void OnDestroy()
    {
        _colorDesignBox.delegateOnItemSelected -= OnColorSelected;
        _decalDesignBox.delegateOnItemSelected -= OnDecalSelected;
        GarageController.delegateOnConfirmDesign -= OnConfirmDesign;
    }

    private void OnColorSelected(int index, ColorDesignBox.ColorItemSetting setting)
    {
        CustomizeOrderRecoder.newColor = setting.color;
        // Unowned colours are charged after the VIP discount; owned ones still record their
        // purchase type but cost 0.
        if (!setting.isOwned)
        {
            _orderList.SetColorItem(setting.color, false, setting.purchaseType, setting.costValue);
            CustomizeOrderRecoder.colorPurchaseType = setting.purchaseType;
            // Rounds up after the VIP discount: cost 105 with ColorDecalDiscount 0.95 gives 99.75,
            // stored as 100.
            CustomizeOrderRecoder.colorCost = Mathf.CeilToInt((float)(setting.costValue * UserProfile.vipFavour.ColorDecalDiscount));
        }
        else
        {
            _orderList.SetColorItem(setting.color, true, setting.purchaseType, setting.costValue);
            CustomizeOrderRecoder.colorPurchaseType = setting.purchaseType;
            CustomizeOrderRecoder.colorCost = 0;
        }
    }

    private void OnDecalSelected(int index, DecalDesignBox.DecalItemSetting setting)
    {
        CustomizeOrderRecoder.newDecalId = setting.decalID;
        if (!setting.isOwned)
        {
            _orderList.SetDecalItem(setting.decalID, false, setting.purchaseType, setting.costValue,
                setting.discount, setting.bonus, setting.secondsRemain);
            CustomizeOrderRecoder.decalPurchaseType = setting.purchaseType;
            // Decals apply their own discount and the VIP discount together before rounding up:
            // cost 200, discount 0.5 and VIP 0.9 give 90.
            CustomizeOrderRecoder.decalCost = Mathf.CeilToInt((float)(setting.costValue * setting.discount * UserProfile.vipFavour.ColorDecalDiscount));
        }
        else
        {
            _orderList.SetDecalItem(setting.decalID, true, setting.purchaseType, setting.costValue,
                setting.discount, setting.bonus, setting.secondsRemain);
            CustomizeOrderRecoder.decalPurchaseType = setting.purchaseType;
            CustomizeOrderRecoder.decalCost = 0;
        }
    }

    /// <summary>
    /// The decal box is filled before the colour box, and the order list receives both lists.
    /// </summary>
    public void Show(List<ColorDesignBox.ColorItemSetting> colors, List<DecalDesignBox.DecalItemSetting> decals)
    {
        _decalDesignBox.Show(decals);
        _colorDesignBox.Show(colors);
        _orderList.Show(colors, decals);
    }

    public void Hide()
    {
        _colorDesignBox.Hide();
        _decalDesignBox.Hide();
        _orderList.Hide();
    }

    /// <summary>
    /// After a confirm, both pickers adopt the confirmed colour and decal before the recorder
    /// restores its colour and decal.
    /// </summary>
    private void OnConfirmDesign(Color newColor, int newDecalID)
    {
        _colorDesignBox.ConfirmDesignColor(newColor);
        _decalDesignBox.ConfirmDesignDecal(newDecalID);
        CustomizeOrderRecoder.RestoreColorAndDecal();
    }

}
