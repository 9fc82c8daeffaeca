using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The race tools a car goes into a race with, and what they cost the player.
/// </summary>
public class ToolsInfo
{
    private readonly HashSet<ToolType> _tools = new HashSet<ToolType>();

    public int totalCostGold;
    public int totalCostCash;

    public void Add(ToolType tool)
    {
        _tools.Add(tool);
    }

    public HashSet<ToolType> GetSet()
    {
        return _tools;
    }

    public int Count { get { return _tools.Count; } }

    public bool hasECU { get { return _tools.Contains(ToolType.ECU); } }

    public bool hasNitroCapacity { get { return _tools.Contains(ToolType.NitroCapacity); } }

    public bool hasMultiNitro { get { return _tools.Contains(ToolType.NitroCount); } }

    public bool hasWheel { get { return _tools.Contains(ToolType.Wheel); } }

    public bool hasFuel { get { return _tools.Contains(ToolType.Fuel); } }
}
