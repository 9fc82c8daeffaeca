/*
 * A history row for a finished challenge, with two HistoryUserBox panels, reward figures, an
 * elapsed-time label and replay and revenge buttons. Awake gives both buttons press feedback by
 * scaling them to 1.05 on down and back on up, and tracks a shared isDown flag. Click handlers
 * come from outside through SetReplayEvent and SetRevengeEvent. StartTimeCount restarts a
 * once-per-second coroutine that feeds TimePassed, which picks the largest nonzero unit for its
 * label.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceChallenge;

public class HistoryItemView : UIContainerItem
{
	public HistoryUserBox me, opp;
	private Sprite sReplayBtn, sRevengeBtn;
	[SerializeField]
	private NativeTextSprite tvDollar;
	[SerializeField]
	private NativeTextSprite tvGlory;
	[SerializeField]
	private NativeTextSprite tvCash;
	[SerializeField]
	private NativeTextSprite tvTime;
	/// <summary>
	/// Shared by both buttons: a down on either one sets it and an up on either one clears it.
	/// </summary>
	private bool isDown;
	private TimeSpan mTimeSpan;
	
	void Awake()
	{
		sReplayBtn= transform.Find("ItemBG/ReplayBtn").GetComponent<Sprite>();
		sRevengeBtn = transform.Find("ItemBG/RevengeBtn").GetComponent<Sprite>();
		
		sReplayBtn.touchableObject.SetDownEvent(()=>
		{
			sReplayBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1f);
			isDown = true;
		});
			
		sReplayBtn.touchableObject.SetUpEvent(()=>
		{
			sReplayBtn.transform.localScale = Vector3.one;
			isDown = false;
		});
		
		sRevengeBtn.touchableObject.SetDownEvent(()=>
		{
			sRevengeBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1f);
			isDown = true;
		});
			
		sRevengeBtn.touchableObject.SetUpEvent(()=>
		{
			sRevengeBtn.transform.localScale = Vector3.one;
			isDown = false;
		});
	}

	void Start()
	{
		// Each box creates its GloryView in its own Awake, and this Start reads it after that has
		// run.
		me.GloryView.transform.localPosition = new Vector3(-95f, 19f, -1f);
		opp.GloryView.transform.localPosition = new Vector3(-125f, 19f, -1f);
	}

	public bool SetWinner
	{
		set{
			// Exactly one side is marked as the winner; false makes the opponent the winner, and
			// no value leaves both or neither marked.
			if (value == true)
			{
				me.GameIsWin = true;
				opp.GameIsWin = false;
			}
			else
			{
				me.GameIsWin = false;
				opp.GameIsWin= true;
			}
		}
	}
	
	public void NotifyTouchUp(TouchWrapper touch)
	{
		if(isDown)
		{
			// Both buttons are notified whichever one was pressed, because one flag covers the
			// two.
			sReplayBtn.touchableObject.NotifyUp(touch);
			sRevengeBtn.touchableObject.NotifyUp(touch);
		}
	}
	
	public bool IsWonderful
	{
		set{
			sReplayBtn.gameObject.SetActive(value);
		}
	}

	public void SetReplayEvent(Action action)
	{
		sReplayBtn.touchableObject.SetClickEvent(action);
	}

	public void SetRevengeEvent(Action action)
	{
		sRevengeBtn.touchableObject.SetClickEvent(action);
	}

	public int Dollar
	{
		set
		{
			tvDollar.text = value.ToString();
		}
	}

	public int Glory
	{
		set
		{
			tvGlory.text = value.ToString();
		}
	}

	public int Cash
	{
		set
		{
			tvCash.text = value.ToString();
		}
	}

	public TimeSpan TimePassed
	{
		get{
			return mTimeSpan;
		}
		set{
			mTimeSpan = value; 
			// Only the largest nonzero unit is shown, so 1 day 5 h gives "1days ago" and 45 s
			// gives "45seconds ago".
			if (value.Days > 0)
			{
				tvTime.text = value.Days + "days ago";
			}
			else if (value.Hours > 0)
			{
				tvTime.text = value.Hours + "hours ago";
			}
			else if (value.Minutes > 0)
			{
				tvTime.text = value.Minutes + "minutes ago";
			}
			else
			{
				tvTime.text = value.Seconds + "seconds ago";
			}
		}
	}
	
	public void StartTimeCount(TimeSpan timeSpan)
	{
		// Stops any earlier countdown on this row, along with any other coroutine it runs, so only
		// one timer writes the label.
		StopAllCoroutines();
		StartCoroutine(RoutineTimeCount(timeSpan));
	}
	
	private IEnumerator RoutineTimeCount(TimeSpan timeSpan)
	{
		// The label value is the initial span plus wall-clock time since the start; a 65 s span
		// after 2 min becomes 3 min 5 s, shown as "3minutes ago".
		DateTime startTime = DateTime.Now;
		TimeSpan passed = timeSpan;
		while (true)
		{
			// The label is set before the first wait so it shows at once; the loop has no exit and
			// stops only when the coroutine is stopped or the object is disabled or destroyed.
			TimePassed = passed;
			yield return new UnityEngine.WaitForSeconds (1);
			passed = timeSpan.Add(DateTime.Now - startTime);
		}
	}

	public void DestroySelf()
	{
		DestroyImmediate(gameObject);
	}

	public override Vector2 size
	{
		get
		{
			return new Vector2(800f, 165f);
		}
	}


	[ContextMenu("ToZGreater")]
	public void ToZGreater()
	{
		// Runs from the component's context menu in the editor; components without a
		// ChangeShaderTo method are skipped without an error.
		gameObject.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		

	}
}
