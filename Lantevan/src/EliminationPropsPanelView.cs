/*
 * Runs the panel where the player picks props (tools) before an elimination race and sees what
 * they cost. Awake builds one item view for each of five tool types in a fixed horizontal row.
 * Setup later sets the price tier and whether nitro props are allowed, and every price lookup and
 * the select-all logic read those two values. Selecting or unselecting an item moves it, equips or
 * unequips it through PropsController, and then calls UpdateStatus. UpdateStatus shows the running
 * totals, marks which unselected items the player can still afford, and switches between the
 * select-all and cancel-all bars. Show and OnEnable reset PropsController and clear every
 * selection before the panel is used.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EliminationPropsPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabPropsItem;

    /// <summary>
    /// Icons are indexed by creation slot, so their order must match the order of the
    /// CreateDailyRankPropsItem calls in Awake, and the array needs at least five entries.
    /// </summary>
    [SerializeField]
    private TextureRegion[] _icons;

    [SerializeField]
    private AwardView _dollar;

    [SerializeField]
    private AwardView _gold;

    [SerializeField]
    private CommonButtonWithMask _checkAllBtn;

    [SerializeField]
    private CommonButtonWithMask _cancelAllBtn;

    [SerializeField]
    private NativeTextSprite _costLabel;

    [SerializeField]
    private GameObject _propsBar;

    [SerializeField]
    private GameObject _checkAllBtnBar;

    [SerializeField]
    private GameObject _cancelAllBtnBar;

    [SerializeField]
    private NativeTextSprite _canNotAffordSelectAllDes;

    [SerializeField]
    private GameObject _exitBtnBar;

    [SerializeField]
    private GameObject _noExitBtnBar;


    [SerializeField]
    private CommonButtonWithMask _exitBtn;

    /// <summary>
    /// Index into each tool's Prices array. Only Setup sets it, so it stays 0 until Setup runs.
    /// </summary>
    private int _tier;

    /// <summary>
    /// Keyed by tool type and filled once in Awake. Adding the same type twice would make
    /// Dictionary.Add throw.
    /// </summary>
    private Dictionary<ToolType, EliminationPropsItemView> _propsItems = new Dictionary<ToolType, EliminationPropsItemView>();

    /// <summary>
    /// When false, NitroCount and NitroCapacity are left out of select-all, the affordability check
    /// and the button count, and they are shown as unusable.
    /// </summary>
    private bool _canUseNitroProps = true;

    private void Awake()
    {
        // Creation order sets each item's slot position and icon, so these five calls fill slots 0
        // to 4 from left to right.
        CreateDailyRankPropsItem(Lantevan.JallaBex.Protocol.Common.ToolType.ECU);
        CreateDailyRankPropsItem(Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity);
        CreateDailyRankPropsItem(Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount);
        CreateDailyRankPropsItem(Lantevan.JallaBex.Protocol.Common.ToolType.Wheel);
        CreateDailyRankPropsItem(Lantevan.JallaBex.Protocol.Common.ToolType.Fuel);
        // Check-all selects everything only when the whole eligible set is affordable at the
        // current tier. Otherwise it plays the short can't-afford message.
        SetCheckAllEvent(delegate
        {
            if (canAffordSelectAll)
            {
                SelectAll();
            }
            else
            {
                ShowCanNotAffordSelectAllDes();
            }
        }
        );
        SetCancelAllEvent(delegate
        {
            CancelAll();
        }
        );
        _costLabel.text = StringConfig.GetString("LabelCost") + ":";
        // The panel starts with the no-exit bar shown. Callers turn the exit bar on through
        // showExitBtn.
        showExitBtn = false;
        (_canNotAffordSelectAllDes).transform.localPosition = new Vector3(420f, 44.2f, -200f);
    }

    /// <summary>
    /// Does the same reset as Show, without the slide-in. The greyscale shader only marks the
    /// check-all button as unaffordable, because the click handler checks affordability again
    /// itself.
    /// </summary>
    private void OnEnable()
    {
        PropsController.Reset();
        CancelAll();
        if (canAffordSelectAll)
        {
            (_checkAllBtn).BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            (_checkAllBtn).BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// The type must already be a key in _propsItems, or the indexer throws KeyNotFoundException.
    /// </summary>
    private void SetPrice(ToolType type, PurchaseType purchaseType, int price)
    {

        _propsItems[type].SetPrice(purchaseType, price);
    }

    private void CreateDailyRankPropsItem(ToolType type)
    {

        Lantevan.Jallabex.Protocol.GameData.ToolInfo tool = RacingPropsData.GetToolInfo(type);
        // The slot index comes from how many items already exist. Example: the third item (index 2)
        // sits at x = -373 + 88.5 * 2 = -196.
        int index = _propsItems.Count;
        // The prefab must carry an EliminationPropsItemView component, or GetComponent returns
        // null and the next line fails.
        EliminationPropsItemView propsItem = ((GameObject)Instantiate(PrefabPropsItem)).GetComponent<EliminationPropsItemView>();
        propsItem.transform.parent = _propsBar.transform;
        // Unselected items are drawn at 0.83 scale with y = -3.4. SelectItem enlarges an item to
        // scale 1 and raises it to y = 3.75, and UnSelectItem puts these values back.
        propsItem.transform.localScale = new Vector3(0.83f, 0.83f, 1f);
        propsItem.transform.localPosition = new Vector3(-373f + 88.5f * (float)index, -3.4f, -1f);
        propsItem.icon = _icons[index];
        propsItem.isSelected = false;
        // The delegate captures this item and its type, so each checkbox toggles only its own
        // item, based on whether it is selected at the moment of the click.
        propsItem.SetCheckBoxEvent(delegate
        {
            if (propsItem.isSelected)
            {
                UnSelectItem(type);
            }
            else
            {
                SelectItem(type);
            }
        }
        );
        _propsItems.Add(type, propsItem);
    }

    /// <summary>
    /// Enlarges and raises the item, then equips it at the current tier. UpdateStatus runs after
    /// every single select, so SelectAll refreshes the panel once per item.
    /// </summary>
    private void SelectItem(ToolType type)
    {

        _propsItems[type].isSelected = true;
        _propsItems[type].transform.localScale = new Vector3(1f, 1f, 1f);
        _propsItems[type].transform.localPosition = new Vector3(_propsItems[type].transform.localPosition.x, 3.75f, -1f);
        PropsController.Equip(type, _tier);
        UpdateStatus();
    }

    private void UnSelectItem(ToolType type)
    {

        _propsItems[type].isSelected = false;
        _propsItems[type].transform.localScale = new Vector3(0.83f, 0.83f, 1f);
        _propsItems[type].transform.localPosition = new Vector3(_propsItems[type].transform.localPosition.x, -3.4f, -1f);
        PropsController.UnEquip(type, _tier);
        UpdateStatus();
    }

    /// <summary>
    /// Shows PropsController's totals, then re-rates each unselected item against the money left
    /// after the current selections. Example: with 500 gold and 300 gold already committed, an
    /// unselected gold tool priced 250 at this tier gives 250 &lt;= 200, which is false, so it is
    /// marked unaffordable. Selected items are skipped and keep their status. Tools priced in
    /// neither gold nor dollars get no SetStatus call.
    /// </summary>
    public void UpdateStatus()
    {

        totalDollar = PropsController.totalDollarPrice;
        totalGold = PropsController.totalGoldPrice;
        int tier = _tier;

        foreach (ToolType current in _propsItems.Keys)
        {
            EliminationPropsItemView item = _propsItems[current];
            if (item.isSelected)
            {
                continue;
            }
            // Remaining funds are the balance minus what the current selection already costs.
            int leftGold = UserProfile.gold - PropsController.totalGoldPrice;
            int leftDollar = UserProfile.dollor - PropsController.totalDollarPrice;
            Lantevan.Jallabex.Protocol.GameData.ToolInfo tool = RacingPropsData.GetToolInfo(current);
            if (current == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount || current == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity)
            {
                // When nitro is disallowed, the two nitro tools still get an affordability flag,
                // but the first argument marks them unusable, and the loop skips the normal path.
                if (!canUseNitroProps)
                {
                    if (tool.PchType == Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold)
                    {
                        _propsItems[current].SetStatus(false, tool.Prices[tier] <= leftGold, 0);
                    }
                    else
                        if (tool.PchType == PurchaseType.Dollar)
                        {
                            _propsItems[current].SetStatus(false, tool.Prices[tier] <= leftDollar, 0);
                        }
                    continue;
                }
            }
            if (tool.PchType == Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold)
            {
                _propsItems[current].SetStatus(true, tool.Prices[tier] <= leftGold, 0);
            }
            else
                if (tool.PchType == PurchaseType.Dollar)
                {
                    _propsItems[current].SetStatus(true, tool.Prices[tier] <= leftDollar, 0);
                }
        }
        CheckBtnsStatus();
    }

    /// <summary>
    /// Write-only. It sets the award type before the value each time, so the view always shows the
    /// amount as dollars.
    /// </summary>
    private int totalDollar
    {
        set
        {
            _dollar.awardType = AwardType.Dollor;
            _dollar.awardValue = value;
        }
    }

    private int totalGold
    {
        set
        {
            _gold.awardType = AwardType.Gold;
            _gold.awardValue = value;
        }
    }

    /// <summary>
    /// CancelAll first unequips everything, so the loop below starts from a state where nothing is
    /// selected.
    /// </summary>
    private void SelectAll()
    {
        CancelAll();
        if (canUseNitroProps)
        {

            foreach (ToolType type in _propsItems.Keys)
            {
                SelectItem(type);
            }
        }
        else
        {

            foreach (ToolType type in _propsItems.Keys)
            {
                // The nitro types are skipped here, so they stay unselected when nitro props are
                // not allowed.
                if (type == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount || type == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity)
                {

                }
                else
                {
                    SelectItem(type);
                }
            }
        }
    }

    /// <summary>
    /// Calls UnSelectItem on every item, whether it is selected or not, so each type is passed to
    /// PropsController.UnEquip and the status is refreshed after each one.
    /// </summary>
    private void CancelAll()
    {

        foreach (ToolType type in _propsItems.Keys)
        {
            UnSelectItem(type);
        }
    }

    /// <summary>
    /// The action is checked for null only when the button is clicked, so passing null just makes
    /// the button do nothing.
    /// </summary>
    private void SetCheckAllEvent(Action action)
    {
        _checkAllBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }
        }
        );
    }

    private void SetCancelAllEvent(Action action)
    {
        _cancelAllBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }
        }
        );
    }

    /// <summary>
    /// Counts the selected items among those that are eligible. When the two counts are equal, the
    /// cancel-all bar replaces the check-all bar. Example: with nitro disallowed and five items,
    /// eligibleCount is 3, so selecting ECU, Wheel and Fuel brings up cancel-all.
    /// </summary>
    private void CheckBtnsStatus()
    {

        int selectedCount = 0;
        int eligibleCount = 0;
        if (canUseNitroProps)
        {
            eligibleCount = _propsItems.Count;

            foreach (ToolType type in _propsItems.Keys)
            {
                if (_propsItems[type].isSelected)
                {
                    selectedCount++;
                }
            }
        }
        else
        {
            // Subtracting 2 assumes both nitro types are keys in the dictionary, which the calls
            // in Awake ensure.
            eligibleCount = _propsItems.Count - 2;

            foreach (ToolType type in _propsItems.Keys)
            {
                if (type == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount || type == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity)
                {

                }
                else if (_propsItems[type].isSelected)
                {
                    selectedCount++;
                }
            }
        }
        if (selectedCount == eligibleCount)
        {
            _checkAllBtnBar.SetActive(false);
            _cancelAllBtnBar.SetActive(true);
        }
        else
        {
            _checkAllBtnBar.SetActive(true);
            _cancelAllBtnBar.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the tier and the nitro flag, pushes the tier prices to every item, shows or hides the
    /// can't-afford message, and refreshes the status.
    /// </summary>
    public void Setup(int tier, bool canUseNitro)
    {

        _tier = tier;
        canUseNitroProps = canUseNitro;
        // Casts 0 to 4 to ToolType, so each of those values must be a key created in Awake, and
        // tier must be a valid index into each tool's Prices.
        for (int i = 0; i < 5; i++)
        {
            Lantevan.JallaBex.Protocol.Common.ToolType type = (Lantevan.JallaBex.Protocol.Common.ToolType)i;
            Lantevan.Jallabex.Protocol.GameData.ToolInfo tool = RacingPropsData.GetToolInfo(type);
            SetPrice(type, tool.PchType, tool.Prices[tier]);
        }
        if (canAffordSelectAll)
        {
            HideCanNotAffordSelectAllDes();
        }
        else
        {
            ShowCanNotAffordSelectAllDes();
        }
        UpdateStatus();
    }

    /// <summary>
    /// Resets the selection and greys the check-all button when needed, then slides the panel to
    /// local y 42.5 over half a second. Hide slides it down to y -100 in the same time.
    /// </summary>
    public void Show()
    {
        PropsController.Reset();
        CancelAll();
        if (canAffordSelectAll)
        {
            (_checkAllBtn).BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            (_checkAllBtn).BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);
        }
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
						"islocal",
						true,
						"position",
						new Vector3(0f, 42.5f, -20f),
						"time",
						0.5f
				}));
    }

    public void Hide()
    {
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
				{
						"islocal",
						true,
						"position",
						new Vector3(0f, -100f, -20f),
						"time",
						0.5f
				}));
    }

    private bool canUseNitroProps
    {
        get
        {
            return _canUseNitroProps;
        }
        set
        {
            _canUseNitroProps = value;
        }
    }

    /// <summary>
    /// Adds up the current-tier prices of all eligible tools by currency and checks each total
    /// against its own balance. It ignores what is selected right now. Example: gold prices 100 +
    /// 200 = 300 and a dollar price of 50, with 400 gold and 40 dollars, gives false.
    /// </summary>
    private bool canAffordSelectAll
    {
        get
        {
            int tier = _tier;
            int goldCost = 0;
            int dollarCost = 0;
            if (canUseNitroProps)
            {

                foreach (ToolType current in _propsItems.Keys)
                {
                    Lantevan.Jallabex.Protocol.GameData.ToolInfo tool = RacingPropsData.GetToolInfo(current);
                    if (tool.PchType == Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold)
                    {
                        goldCost += tool.Prices[tier];
                    }
                    else
                        if (tool.PchType == PurchaseType.Dollar)
                        {
                            dollarCost += tool.Prices[tier];
                        }
                }
                if (UserProfile.gold >= goldCost && UserProfile.dollor >= dollarCost)
                {
                    return true;
                }
                return false;
            }

            foreach (ToolType current in _propsItems.Keys)
            {
                if (current == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount || current == Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity)
                {

                }
                else
                {
                    Lantevan.Jallabex.Protocol.GameData.ToolInfo tool = RacingPropsData.GetToolInfo(current);
                    if (tool.PchType == Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold)
                    {
                        goldCost += tool.Prices[tier];
                    }
                    else if (tool.PchType == PurchaseType.Dollar)
                    {
                        dollarCost += tool.Prices[tier];
                    }
                }
            }
            if (UserProfile.gold >= goldCost && UserProfile.dollor >= dollarCost)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Pops the message up to 0.8 scale in 0.12 s. A second tween waits 0.72 s, shrinks the message
    /// to zero, and then calls HideCanNotAffordSelectAllDes by name on this object, so that method
    /// name must stay as it is.
    /// </summary>
    private void ShowCanNotAffordSelectAllDes()
    {
        (_canNotAffordSelectAllDes).gameObject.SetActive(true);
        iTween.ScaleTo((_canNotAffordSelectAllDes).gameObject, iTween.Hash(new object[]
				{
						"time",
						0.12f,
						"scale",
						new Vector3(0.8f, 0.8f, 1f),
						"islocal",
						true,
						"easetype",
						iTween.EaseType.linear
				}));
        iTween.ScaleTo((_canNotAffordSelectAllDes).gameObject, iTween.Hash(new object[]
				{
						"time",
						0.12f,
						"scale",
						new Vector3(0f, 0f, 1f),
						"delay",
						0.72f,
						"islocal",
						true,
						"easetype",
						iTween.EaseType.linear,
						"oncomplete",
						"HideCanNotAffordSelectAllDes",
						"oncompletetarget",
						base.gameObject
				}));
    }

    /// <summary>
    /// Stopping the tweens first keeps a pending shrink and its callback from firing later.
    /// Resetting the scale to zero makes the next pop-up grow from nothing.
    /// </summary>
    private void HideCanNotAffordSelectAllDes()
    {
        iTween.Stop((_canNotAffordSelectAllDes).gameObject);
        (_canNotAffordSelectAllDes).transform.localScale = new Vector3(0f, 0f, 1f);
        (_canNotAffordSelectAllDes).gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps exactly one of the exit and no-exit bars active.
    /// </summary>
    public bool showExitBtn
    {
        set
        {

            _exitBtnBar.SetActive(value);
            _noExitBtnBar.SetActive(!value);
        }
    }

    public void SetExitEvent(Action action)
    {
        _exitBtn.touchableObject.SetClickEvent(delegate
        {
            if (action != null)
            {
                action();
            }
        }
        );
    }

}
