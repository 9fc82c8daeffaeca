/*
 * Shows one row of the challenge history list: an opponent avatar, a name, a win or lose image, a
 * signed score change and an elapsed-time label that refreshes once a second. Awake links the
 * row's TouchableObject press and release to an isTouchDown flag. It also creates a scaled-down
 * avatar as a child of the row. NotifyTouchUp passes a release on only while that flag is set.
 * StartTimeCount restarts a coroutine that adds the real time passed since the call to a starting
 * offset and feeds the sum to passedTime, whose setter formats it.
 */
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.Race;
using UnityEngine;

public class ChallengeHistoryItemView : UIContainerItem
{
	public override Vector2 size
	{
		get
		{
			return new Vector2(779f, 75f);
		}
	}

	private void Awake()
	{
		this.touchableObject = base.GetComponent<TouchableObject>();
		this.touchableObject.SetDownEvent(delegate
		{
			this.isTouchDown = true;
		});
		this.touchableObject.SetUpEvent(delegate
		{
			this.isTouchDown = false;
		});
		// The avatar is instantiated once per row and parented to it, so it goes away with the
		// row's GameObject.
		this.avatarView = (UnityEngine.Object.Instantiate(this.PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
		this.avatarView.transform.parent = base.transform;
		this.avatarView.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
		this.avatarView.transform.localPosition = new Vector3(-250f, 0f, -2f);
		// The row scrolls in a clipped list.
		this.avatarView.clip = true;
	}

	/// <summary>
	/// The list broadcasts this when a drag starts; the touch reaches the touchable as an up event
	/// only if this row is currently pressed.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper touch)
	{
		if (this.isTouchDown)
		{
			this.touchableObject.NotifyUp(touch);
		}
	}

	public bool isRead
	{
		set
		{
			if (value)
			{
				this.imageBg.SetImageRegion(this.texRegReaded);
			}
			else
			{
				this.imageBg.SetImageRegion(this.texRegUnread);
			}
		}
	}

	public void StartTimeCount(TimeSpan passedTime)
	{
		// Stopping every coroutine first keeps one counter per row, but it also stops any other
		// coroutine running on this component.
		base.StopAllCoroutines();
		base.StartCoroutine(this.RoutineTimeCount(passedTime));
	}

	private IEnumerator RoutineTimeCount(TimeSpan passedTime)
	{
		DateTime enterTime = DateTime.Now;
		TimeSpan totalPassedTime = passedTime;
		TimeSpan startTime = passedTime;
		// The loop has no exit; it stops only through StopAllCoroutines or when the component is
		// disabled or destroyed.
		for (;;)
		{
			// Elapsed time is the starting offset plus wall-clock time since the call, e.g. a 90 s
			// offset after 30 s gives 2 minutes and reads "2m ago"; DateTime.Now follows system
			// clock changes.
			totalPassedTime = startTime + (DateTime.Now - enterTime);
			this.passedTime = totalPassedTime;
			yield return new WaitForSeconds(1f);
		}
	}

	public TimeSpan passedTime
	{
		get
		{
			return this.passTime;
		}
		set
		{
			this.passTime = value;
			string text = string.Empty;
			// Only the largest nonzero unit is shown, truncated: 1 day 23 hours reads "1d ago", 59
			// seconds reads "59s ago".
			if (value.Days > 0)
			{
				text = value.Days + "d ago";
			}
			else if (value.Hours > 0)
			{
				text = value.Hours + "h ago";
			}
			else if (value.Minutes > 0)
			{
				text = value.Minutes + "m ago";
			}
			else
			{
				text = value.Seconds + "s ago";
			}
			this.textTimePassed.text = text;
		}
	}

	public AvatarView avatar
	{
		get
		{
			return this.avatarView;
		}
	}

	public string playerName
	{
		set
		{
			this.textPlayerName.text = value;
		}
	}

	public bool isWin
	{
		set
		{
			if (value)
			{
				this.imageResultText.SetImageRegion(this.resultWin);
			}
			else
			{
				this.imageResultText.SetImageRegion(this.resultLose);
			}
		}
	}

	public int scoreGained
	{
		set
		{
			// Zero counts as a loss and shows "0" in red; a negative value keeps the minus sign
			// from int formatting.
			if (value > 0)
			{
				this.textGainedScore.text = "+" + value;
				this.textGainedScore.textMesh.Color = Color.green;
			}
			else
			{
				this.textGainedScore.text = string.Empty + value;
				this.textGainedScore.textMesh.Color = Color.red;
			}
		}
	}

	public void SetClickEvent(Action action)
	{
		this.touchableObject.SetClickEvent(action);
	}

	public void DestroySelf()
	{
		// DestroyImmediate removes the row at once, not at the end of the frame.
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	[SerializeField]
	private TextureRegion texRegReaded;

	[SerializeField]
	private TextureRegion texRegUnread;

	[SerializeField]
	private Sprite imageBg;

	[SerializeField]
	private NativeTextSprite textTimePassed;

	[SerializeField]
	private GameObject PrefabAvatarView;

	private AvatarView avatarView;

	[SerializeField]
	private NativeTextSprite textPlayerName;

	[SerializeField]
	private TextureRegion resultWin;

	[SerializeField]
	private TextureRegion resultLose;

	[SerializeField]
	private Sprite imageResultText;

	[SerializeField]
	private NativeTextSprite textGainedScore;

	private TouchableObject touchableObject;

	private bool isTouchDown;

	private TimeSpan passTime;
}
