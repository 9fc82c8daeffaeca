/*
 * Plain data holder pairing a callback field with a PublishGuildAward value.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;

public class ClubRankAwardDialogSetting 
{
    public System.Action onClose;
    public PublishGuildAward rankAwardInfo;
}
