/// <summary>
/// What one car did in one race: finish time and speed, shift grades, start and 0-60/0-100 times.
/// Times are seconds since the start; 0 means not reached yet.
/// </summary>
public class RacingPerformanceData
{
	public float costTime;
	public int finishedSpeed;
	public int perfectShiftCount;
	public int greatShiftCount;
	public int goodShiftCount;
	public int badShiftCount;
	public bool isPerfectStart;
	public float timeTo60;
	public float timeTo100;

	public void Reset()
	{
		costTime = 0;
		finishedSpeed = 0;
		perfectShiftCount = 0;
		greatShiftCount = 0;
		goodShiftCount = 0;
		badShiftCount = 0;
		isPerfectStart = false;
		timeTo60 = 0;
		timeTo100 = 0;
	}
}
