using System.Collections.Generic;

/// <summary>
/// How a computer opponent drives (read by CarCPU). FullyRandom shifts 50 + 50 × AILevel rpm
/// before the best point; FullyControl launches at tMaxPoint + bootDelta and shifts
/// fixedGearSpeed[gear] from it; HalfAuto launches at tMaxPoint + 15 × bootLevel and shifts 150 +
/// 15 × (gearMinLevel..gearMaxLevel) early.
/// </summary>
public class AISetting
{
    public AIMode mode = AIMode.FullyRandom;
    public int AILevel;
    public int maxGearCount = 1000;
    public int bootDelta;
    public int bootLevel;
    public int gearMinLevel;
    public int gearMaxLevel;
    public List<int> fixedGearSpeed = new List<int>();
}
