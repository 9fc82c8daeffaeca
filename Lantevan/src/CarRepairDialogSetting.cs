using System;

/// <summary>
/// What the car-in-repair dialog shows: the repair progress (0 to 1), the gold cost to finish at
/// once and the time left.
/// </summary>
public class CarRepairDialogSetting
{
	public float precent;
	public int speedCost;
	public TimeSpan timeSpan;
	public Action onSpeed;
	public Action onCancel;
	public Action onChangeCar;
}
