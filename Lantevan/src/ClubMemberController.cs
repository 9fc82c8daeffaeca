/*
 * On Awake, makes the leave sprite's click call ClubController.ExitClub.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubMemberController : MonoBehaviour
{
	[SerializeField]
	private Sprite leaveBtn;

	private void Awake()
	{
		leaveBtn.touchableObject.SetClickEvent(() => ClubController.ExitClub());
	}
}
