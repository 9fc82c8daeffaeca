/*
 * Holds one pending event: its tag, condition, action and remaining activations.
 */
using System;

public class TriggerEvent
{
	public string eventTag = string.Empty;
	public Func<bool> condition;
	public Action action;
	public int triggerCount = 1;

	public TriggerEvent ()
	{
		condition = condition;
		action = action;
	}
}
