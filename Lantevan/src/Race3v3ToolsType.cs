/// <summary>
/// The client's 3v3 tools. Values follow the protocol's Vs3ToolType, and the panels index their
/// six tool slots by 0 to 5.
/// </summary>
public enum Race3v3ToolsType
{
    ECU = 0,
    NitroCapacity = 1,
    NitroCount = 2,
    Wheel = 3,
    Fuel = 4,
    DoubleScore = 5,
    Shield = 6
}
