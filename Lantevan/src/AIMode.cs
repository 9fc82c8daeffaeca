/// <summary>
/// How CarCPU picks its launch rpm and shift points.
/// </summary>
public enum AIMode
{
    FullyRandom,
    FullyControl,
    HalfAuto
}
