using System.Globalization;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public static class PlatformUtil
{
    /// <summary>
    /// Two-letter region code of the device's settings.
    /// </summary>
    public static string country { get { return RegionInfo.CurrentRegion.TwoLetterISORegionName; } }
}
