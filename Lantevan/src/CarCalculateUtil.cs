using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rev-light and roll maths shared by the race and the garage.
/// Tip lights: 0 is dark, 1 to 3 fill up towards the target, 4 is the green "shift now" light and
/// 5 the red one (too late).
/// </summary>
public static class CarCalculateUtil
{
    public const int IdleRpm = 1000;
    private const int AttributeSlotCount = 10;

    /// <summary>
    /// Light for the launch rpm: green within region of startRpm, red above it, and 1 to 3 over
    /// idle up to the green zone. Example: start 5000, region 200 gives 4 for 4800..5200.
    /// </summary>
    public static int CalculateStartTipLight(int currentRpm, int startRpm, int region)
    {
        if (currentRpm > startRpm + region) return 5;
        if (currentRpm >= startRpm - region) return 4;
        int top = startRpm - region;
        if (currentRpm <= IdleRpm || top <= IdleRpm) return 0;
        return 1 + (currentRpm - IdleRpm) * 3 / (top - IdleRpm);
    }

    /// <summary>
    /// Light for a shift. Lights 1 to 3 share the last intervalPercent of the way from nextStartRpm
    /// (where the engine lands after the shift) to targetRpm; green from targetRpm on, red from
    /// redRpm on, but the green zone is at least one light wide. Example: next start 4000, target
    /// 7000, interval 0.5, red 9000: lights start at 5500, one light is 500 rpm, green 7000..8999.
    /// </summary>
    public static int CalculateTipLight(int currentRpm, int nextStartRpm, int targetRpm, int redRpm, float intervalPercent)
    {
        float begin = targetRpm - (targetRpm - nextStartRpm) * intervalPercent;
        float step = (targetRpm - begin) / 3;
        if (currentRpm >= Mathf.Max(redRpm, targetRpm + step)) return 5;
        if (currentRpm >= targetRpm) return 4;
        if (currentRpm < begin) return 0;
        return 1 + (int)((currentRpm - begin) / step);
    }

    /// <summary>
    /// The rating a launch or shift gets for the light it was made on.
    /// </summary>
    public static GearPerformance GetPerformance(int tipLight)
    {
        switch (tipLight)
        {
            case 5: return GearPerformance.Late;
            case 4: return GearPerformance.Perfect;
            case 3: return GearPerformance.Great;
            case 2: return GearPerformance.Good;
        }
        return GearPerformance.Early;
    }

    /// <summary>
    /// Ten slot values spread evenly from min to max (rounded), shuffled unless isSorted.
    /// </summary>
    public static List<int> CalculateAttributeSpread(float min, float max, bool isSorted)
    {
        var list = new List<int>();
        for (int i = 0; i < AttributeSlotCount; i++)
        {
            list.Add(Mathf.RoundToInt(min + (max - min) * i / (AttributeSlotCount - 1)));
        }
        if (!isSorted)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = Random.Range(0, i + 1);
                int t = list[i];
                list[i] = list[j];
                list[j] = t;
            }
        }
        return list;
    }
}
