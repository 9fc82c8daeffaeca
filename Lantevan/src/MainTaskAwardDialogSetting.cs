/*
 * Data that MainTaskAwardDialog.Setup reads for its title, awards, target text and claim callback.
 */
using UnityEngine;

public class MainTaskAwardDialogSetting
{

	public string title = "Title";

	public int gold;

	public int cash;

	public int glory;

	public string target = "Target";

	public System.Action onClaim;
}
