using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Race props (ECU, nitro, wheel, fuel) and their prices per tier. The server's ToolList is
/// ordered by ToolType value.
/// </summary>
public class RacingPropsData
{
	private static List<ToolInfo> _tools = new List<ToolInfo>();

	public static void Init(ServerGameData data)
	{
		_tools = data.ToolList ?? new List<ToolInfo>();
	}

	public static ToolInfo GetToolInfo(ToolType type)
	{
		int index = (int)type;
		return index < _tools.Count ? _tools[index] : null;
	}
}
