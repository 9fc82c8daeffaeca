/*
 * Carries a level, current and target experience, dollar and gold amounts, and an onOK callback.
 */
using System;

public class LevelUpDialogSetting
{
	public int currentLevel;

	public int currentExp;

	public int targetExp;

	public int dollar;

	public int gold;

	public Action onOK;
}
