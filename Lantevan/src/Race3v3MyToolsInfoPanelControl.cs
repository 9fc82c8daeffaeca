/*
 * Runs the 3v3 tools panel: six tool slots and three buy buttons. Awake binds each slot index to a
 * Race3v3ToolsType and each buy button to a zero-based package index. OnEnable reloads all six
 * tools and preselects DoubleScore. Each data method uses a switch to map the UI enum to the
 * protocol Vs3ToolType: DoubleScore maps to DoublePoint and every other value maps to the member
 * with the same name. Buying sends the chosen package's tool id and gold price to
 * Race3v3Util.BuyTool, and the callback refreshes only the tool that was bought.
 */
using System;
using UnityEngine;

public class Race3v3MyToolsInfoPanelControl : MonoBehaviour
{
    #region private fields

    /// <summary>
    /// Cached view component, filled lazily by the view property.
    /// </summary>
    private Race3v3MyToolsInfoPanelView _view;

    #endregion

    #region public properties

    public Race3v3MyToolsInfoPanelView view
    {
        get
        {
            // Looks the component up on first access and reuses the cached reference after that.
            if (_view == null)
            {
                _view = GetComponent<Race3v3MyToolsInfoPanelView>();
            }
            return _view;
        }
    }

    #endregion

    #region events

    /// <summary>
    /// 初始化点击、点击商铺按钮事件
    /// </summary>
    private void Awake()
    {
        // 道具选择点击事件
        for (int i = 0; i < 6; i++)
        {
            // Slot i is bound to the enum member whose underlying value is i, so slot order
            // follows the enum's declaration order. A per-iteration local gives each lambda its
            // own type.
            var toolType = (Race3v3ToolsType)i;
            view.SetClickEvent(i, () =>
            {
                SelectTool(toolType);
            });
        }

        //商店购买个数选择按钮
        for (int i = 1; i <= 3; i++)
        {
            // Converts button numbers 1 to 3 into package indexes 0 to 2. Copying into a local
            // matters because lambdas capturing the loop variable i would all see its final value,
            // 4.
            int index = i - 1;
            // The view passes in the tool type when a buy button fires; only the package index is
            // fixed here.
            view.SetBuyItemsEvent(i, (toolType) =>
           {
               BuyTool(toolType, index);
           });
        }
    }

    /// <summary>
    /// 打开界面时，刷新道具信息
    /// </summary>
    private void OnEnable()
    {
        // Runs on every enable, so reopening the panel reloads times and prices before the default
        // DoubleScore selection is applied.
        RefreshAll();
        SelectTool(Race3v3ToolsType.DoubleScore);
    }
    
    #endregion

    #region private functions

    /// <summary>
    /// 刷新所有道具信息
    /// </summary>
    private void RefreshAll()
    {
        // Six passes cover enum values 0 through 5, the same six types the switches below handle.
        for (int i = 0; i < 6; i++)
        {
            var toolType = (Race3v3ToolsType)i;
            RefreshToolInfo(toolType);
        }
    }

    /// <summary>
    /// 刷新对应道具信息
    /// </summary>
    /// <param name="toolType">道具类型</param>
    private void RefreshToolInfo(Race3v3ToolsType toolType)
    {
        Race3v3DataMyInfoWrapper myInfo = Race3v3Data.baseInfo.myInfo;
        // These defaults go to the view if the type matches no case: a zero span and three-slot
        // arrays of zeros.
        TimeSpan timeSpan = TimeSpan.Zero;
        float[] timeArr = new float[3];
        int[] priceArr = new int[3];
        switch (toolType)
        {
            case Race3v3ToolsType.DoubleScore:
                // Remaining time is the target time minus local DateTime.Now. A target of 10:30
                // checked at 10:00 gives 30 minutes, and it turns negative once the target has
                // passed.
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.DoublePoint) - DateTime.Now;
                // The per-package duration and price lists for this tool come from the shop config
                // via Race3v3Util.
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.DoublePoint);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.DoublePoint);
                break;
            case Race3v3ToolsType.ECU:
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.ECU) - DateTime.Now;
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.ECU);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.ECU);
                break;
            case Race3v3ToolsType.Fuel:
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Fuel) - DateTime.Now;
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Fuel);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Fuel);
                break;
            case Race3v3ToolsType.NitroCapacity:
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCapacity) - DateTime.Now;
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCapacity);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCapacity);
                break;
            case Race3v3ToolsType.NitroCount:
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCount) - DateTime.Now;
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCount);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCount);
                break;
            case Race3v3ToolsType.Wheel:
                timeSpan = myInfo.GetToolTargetTime(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Wheel) - DateTime.Now;
                timeArr = Race3v3Util.GetToolShopTimeList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Wheel);
                priceArr = Race3v3Util.GetToolShopPriceList(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Wheel);
                break;

        }

        // Remaining time, durations and prices for one tool go to the view in a single call.
        view.InitialProData(toolType, timeSpan, timeArr, priceArr);
    }

    /// <summary>
    /// 选择某道具
    /// </summary>
    private void SelectTool(Race3v3ToolsType toolType)
    {
        // Stays 0 if the type matches no case.
        int buyItemCount = 0;
        switch (toolType)
        {
            case Race3v3ToolsType.DoubleScore:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.DoublePoint);
                break;
            case Race3v3ToolsType.ECU:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.ECU);
                break;
            case Race3v3ToolsType.Fuel:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Fuel);
                break;
            case Race3v3ToolsType.NitroCapacity:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCapacity);
                break;
            case Race3v3ToolsType.NitroCount:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCount);
                break;
            case Race3v3ToolsType.Wheel:
                buyItemCount = Race3v3Util.GetToolShopToolCount(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Wheel);
                break;
        }

        // The buy count is already set on the view when view.SelectTool runs for the new tool.
        view.buyItemCount = buyItemCount;

        view.SelectTool(toolType);
    }

    /// <summary>
    /// 购买某个道具
    /// </summary>
    /// <param name="toolType">道具类型</param>
    /// <param name="index">道具在list中的索引</param>
    private void BuyTool(Race3v3ToolsType toolType, int index)
    {
        // A fresh default instance is used if the type matches no case.
        Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolInfo toolInfo = new Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolInfo();
        switch (toolType)
        {
            case Race3v3ToolsType.DoubleScore:
                // The index from the pressed buy button (0 to 2) picks which shop package of this
                // tool is bought.
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.DoublePoint, index);
                break;
            case Race3v3ToolsType.ECU:
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.ECU, index);
                break;
            case Race3v3ToolsType.Fuel:
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Fuel, index);
                break;
            case Race3v3ToolsType.NitroCapacity:
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCapacity, index);
                break;
            case Race3v3ToolsType.NitroCount:
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.NitroCount, index);
                break;
            case Race3v3ToolsType.Wheel:
                toolInfo = Race3v3Util.GetToolShopToolInfo(Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolType.Wheel, index);
                break;
        }
        // Only the bought tool's time and lists are reloaded in the callback. The buy count shown
        // by SelectTool is not read again here.
        Race3v3Util.BuyTool(toolInfo.ToolId, toolInfo.GoldPrice, () =>
        {
            RefreshToolInfo(toolType);
        });
    }

    #endregion
}
