/*
 * Carries one callback, onOK, as its only data; nothing here invokes it.
 */
using System;

public class TutorialBootDialogSetting
{
	public Action onOK;
}
