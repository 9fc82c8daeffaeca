/*
 * Drives one challenge row. Awake looks up two user boxes and three buttons by child name, the
 * visibility properties switch each button's GameObject on or off, and the time setter writes an
 * elapsed-time label. Callers set button visibility first and then call LayoutButtons, which
 * places the buttons according to which ones are active. Touch-up events are forwarded to all
 * three buttons so each can finish its own press.
 */
using System;
using UnityEngine;

public class ChallangeItemView : MonoBehaviour
{
	public NativeTextSprite timePassedSprite;

	private ChallangeUserBox myBox;

	private ChallangeUserBox opponentBox;

	private ButtonWithLabel acceptButton;

	private ButtonWithLabel replayButton;

	private ButtonWithLabel revengeButton;

	/// <summary>
	/// Only days, hours and minutes are shown and seconds are dropped, so a span of 1 day 2 h 3 min
	/// 59 s reads "1d  2h  3m  ago".
	/// </summary>
	public TimeSpan timePassed
	{
		set
		{
			this.timePassedSprite.text = string.Concat(new object[]
			{
				value.Days,
				"d  ",
				value.Hours,
				"h  ",
				value.Minutes,
				"m  ago"
			});
		}
	}

	public ChallangeUserBox MyBox
	{
		get
		{
			return this.myBox;
		}
	}

	public ChallangeUserBox OpponentBox
	{
		get
		{
			return this.opponentBox;
		}
	}

	public bool ReplayButtonVisible
	{
		get
		{
			return this.replayButton.gameObject.activeSelf;
		}
		set
		{
			this.replayButton.gameObject.SetActive(value);
		}
	}

	public bool AcceptButtonVisible
	{
		get
		{
			return this.acceptButton.gameObject.activeSelf;
		}
		set
		{
			this.acceptButton.gameObject.SetActive(value);
		}
	}

	public bool RevengeButtonVisibleInAccepted
	{
		get
		{
			return this.revengeButton.gameObject.activeSelf;
		}
		set
		{
			this.revengeButton.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// The children must be named exactly MyBox, OpponentBox, AcceptButton, ReplayButton and
	/// RevengeButton, because Find returns null for a missing child and the GetComponent call on it
	/// throws.
	/// </summary>
	private void Awake()
	{
		this.myBox = base.transform.Find("MyBox").GetComponent<ChallangeUserBox>();
		this.opponentBox = base.transform.Find("OpponentBox").GetComponent<ChallangeUserBox>();
		this.acceptButton = base.transform.Find("AcceptButton").GetComponent<ButtonWithLabel>();
		this.replayButton = base.transform.Find("ReplayButton").GetComponent<ButtonWithLabel>();
		this.revengeButton = base.transform.Find("RevengeButton").GetComponent<ButtonWithLabel>();
	}

	/// <summary>
	/// Every button receives the same event, whether or not it is active.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper _evt)
	{
		this.acceptButton.touchableObject.NotifyUp(_evt);
		this.replayButton.touchableObject.NotifyUp(_evt);
		this.revengeButton.touchableObject.NotifyUp(_evt);
	}

	/// <summary>
	/// Only active buttons are moved. With replay and revenge both visible they go to two separate
	/// slots, and replay alone takes the accept slot. Revenge alone is left where it was.
	/// </summary>
	public void LayoutButtons()
	{
		if (this.AcceptButtonVisible)
		{
			this.acceptButton.transform.localPosition = new Vector3(2f, -4f, -1f);
		}
		if (this.ReplayButtonVisible && this.RevengeButtonVisibleInAccepted)
		{
			this.replayButton.transform.localPosition = new Vector3(8f, 16f, -1f);
			this.revengeButton.transform.localPosition = new Vector3(-11f, -39f, -1f);
		}
		else if (this.ReplayButtonVisible && !this.RevengeButtonVisibleInAccepted)
		{
			this.replayButton.transform.localPosition = new Vector3(2f, -4f, -1f);
		}
	}
}
