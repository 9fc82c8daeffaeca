/*
 * Lets other code attach the click action of the club edit sprite.
 */
using System;

using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubLeaderController : MonoBehaviour
{
	[SerializeField]
	private Sprite editBtn;

	public void SetEditEvent(Action ev)
	{
		editBtn.touchableObject.SetClickEvent(ev);
	}
}
