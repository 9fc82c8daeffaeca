/*
 * Read-only lookup over shop offers grouped by tool type. It holds the dictionary passed in, not a
 * copy.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceVs3;

/// <summary>
/// RaceVas 通用信息包装
/// </summary>
public class Race3v3DataToolShopWrapper
{
    #region private

    private Dictionary<Vs3ToolType, List<Vs3ToolInfo>> _toolShopList
        = new Dictionary<Vs3ToolType, List<Vs3ToolInfo>>();

    public Race3v3DataToolShopWrapper(Dictionary<Vs3ToolType, List<Vs3ToolInfo>> toolShopList)
    {
        _toolShopList = toolShopList;
    }

    #endregion

    public int GetToolCount(Vs3ToolType toolType)
    {
        if (_toolShopList.ContainsKey(toolType))
        {
            return _toolShopList[toolType].Count;
        }

        return 0;
    }

    /// <summary>
    /// Out-of-range indexes are clamped: with 3 offers, -2 reads item 0 and 7 reads item 2. An
    /// unknown type or an empty list returns null.
    /// </summary>
    public Vs3ToolInfo GetToolInfo(Vs3ToolType toolType, int index)
    {
        int count = GetToolCount(toolType);

        if (_toolShopList.ContainsKey(toolType) && count > 0)
        {
            if (index < 0)
            {
                index = 0;
            }
            else if (index > count - 1)
            {
                index = count - 1;
            }
            return _toolShopList[toolType][index];
        }
        return null;
    }
}
