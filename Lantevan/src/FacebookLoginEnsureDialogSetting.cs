/*
 * Plain data holder with two callbacks, two integer amounts and a title string.
 */
using UnityEngine;
using System;

public class FacebookLoginEnsureDialogSetting
{
    /// <summary>
    /// Both actions stay null unless a caller assigns them.
    /// </summary>
    public Action onOK;
    public Action onLater;
    public int gold;
    public int cash;
    public string title = "DialogTitleFacebook";
}
