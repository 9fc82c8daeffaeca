/*
 * Plain data passed to TutorialTaskDialog.Setup. currentStep is 1-based and starts at 1.
 */
using System;

public class TutorialTaskDialogSetting
{
	public bool hasReward;

	public int currentStep = 1;

	public Action onClaimEvent;

	public Action onGoEvent;
}
