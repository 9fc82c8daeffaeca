/*
 * Shows one defense-list row: a challenger's name, car brand and type, a number, a car image, a
 * glory level view and an hh:mm:ss countdown, plus Accept and Give Up buttons. Awake finds child
 * objects by fixed paths, so the prefab must contain every path it names. Both buttons stretch
 * vertically while pressed and share one isTouchDown flag, which NotifyTouchUp checks before
 * releasing them. StartTimeCount runs a coroutine that recomputes the remaining time each second
 * and calls onOver once it reaches zero.
 */
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using UnityEngine;

public class DefenseItemView : UIContainerItem
{
	public override Vector2 size
	{
		get
		{
			return new Vector2(800f, 165f);
		}
	}

	private void Awake()
	{
		this.textCutDownTime = base.transform.Find("TimePassedBar/TimePassed").GetComponent<NativeTextSprite>();
		this.textName = base.transform.Find("Name").GetComponent<NativeTextSprite>();
		this.textBrand = base.transform.Find("CarNameBar/CarBrand").GetComponent<NativeTextSprite>();
		this.textType = base.transform.Find("CarNameBar/CarType").GetComponent<NativeTextSprite>();
		this.textScore = base.transform.Find("CarNameBar/CarScore").GetComponent<NativeTextSprite>();
		this.imageCar = base.transform.Find("CarImage").GetComponent<Sprite>();
		this.buttonAccept = base.transform.Find("AcceptBtn").GetComponent<Sprite>();
		this.buttonGiveUp = base.transform.Find("GiveUpBtn").GetComponent<Sprite>();
		// PrefabGloryView must be assigned before Awake runs; a new glory view is parented to each
		// row.
		this.gloryView = (UnityEngine.Object.Instantiate(this.PrefabGloryView) as GameObject).GetComponent<GloryView>();
		this.gloryView.transform.parent = base.transform;
		this.gloryView.transform.localPosition = new Vector3(-365f, 40f, -1f);
		// Pressing a button scales it to 120% height; the up handler restores its normal scale.
		this.buttonAccept.touchableObject.SetDownEvent(delegate
		{
			this.buttonAccept.transform.localScale = new Vector3(1f, 1.2f, 1f);
			this.isTouchDown = true;
		});
		this.buttonAccept.touchableObject.SetUpEvent(delegate
		{
			this.buttonAccept.transform.localScale = Vector3.one;
			this.isTouchDown = false;
		});
		this.buttonGiveUp.touchableObject.SetDownEvent(delegate
		{
			this.buttonGiveUp.transform.localScale = new Vector3(1f, 1.2f, 1f);
			this.isTouchDown = true;
		});
		this.buttonGiveUp.touchableObject.SetUpEvent(delegate
		{
			this.buttonGiveUp.transform.localScale = Vector3.one;
			this.isTouchDown = false;
		});
	}

	public string challengeId
	{
		get
		{
			return this.challengeId_;
		}
		set
		{
			this.challengeId_ = value;
		}
	}

	public void StartTimeCount(TimeSpan remainTime, Action onOver)
	{
		// A remaining time of zero or less calls onOver right away and starts no coroutine.
		if (remainTime <= TimeSpan.Zero)
		{
			if (onOver != null)
			{
				onOver();
			}
			return;
		}
		// No coroutine that is already running is stopped here.
		base.StartCoroutine(this.RoutineTimeCount(remainTime, onOver));
	}

	private IEnumerator RoutineTimeCount(TimeSpan remainTime, Action onOver)
	{
		// realtimeSinceStartup is not affected by Time.timeScale; the time since the coroutine
		// started is subtracted from the initial span, e.g. 1 h after 90 s shows 00:58:30.
		float timeNow = Time.realtimeSinceStartup;
		do
		{
			this.remainTime = remainTime.Subtract(TimeSpan.FromSeconds((double)(Time.realtimeSinceStartup - timeNow)));
			// onOver fires at the first tick at or below zero, and the loop then ends.
			if (this.remainTime <= TimeSpan.Zero)
			{
				if (onOver != null)
				{
					onOver();
				}
				break;
			}
			yield return new WaitForSeconds(1f);
		}
		while (this.remainTime > TimeSpan.Zero);
		yield break;
	}

	public string playerName
	{
		set
		{
			this.textName.text = value;
		}
	}

	public TimeSpan remainTime
	{
		get
		{
			return this.remainTime_;
		}
		set
		{
			// Days are dropped because Hours runs from 0 to 23: 26 h 5 min 7 s shows "02:05:07".
			this.hour = value.Hours;
			this.min = value.Minutes;
			this.sec = value.Seconds;
			// Each value below 10 gets a leading zero so that every field has two digits.
			if (this.hour < 10)
			{
				this.hourString = "0" + this.hour;
			}
			else
			{
				this.hourString = string.Empty + this.hour;
			}
			if (this.min < 10)
			{
				this.minString = "0" + this.min;
			}
			else
			{
				this.minString = string.Empty + this.min;
			}
			if (this.sec < 10)
			{
				this.secString = "0" + this.sec;
			}
			else
			{
				this.secString = string.Empty + this.sec;
			}
			this.textCutDownTime.text = this.hourString + ":" + this.minString + ":" + this.secString;
			this.remainTime_ = value;
		}
	}

	public string carBrand
	{
		set
		{
			this.textBrand.text = value;
		}
	}

	public string carType
	{
		set
		{
			this.textType.text = value;
		}
	}

	public int width
	{
		set
		{
			// The value is written to the CarScore text.
			this.textScore.text = string.Empty + value;
		}
	}

	public TextureRegion texRegCarPreview
	{
		set
		{
			this.imageCar.SetImageRegion(value);
		}
	}

	public void NotifyTouchUp(TouchWrapper touch)
	{
		if (this.isTouchDown)
		{
			// The flag does not record which button was pressed, so both buttons receive the
			// release.
			this.buttonAccept.touchableObject.NotifyUp(touch);
			this.buttonGiveUp.touchableObject.NotifyUp(touch);
		}
	}

	public void SetAcceptEvent(Action onAccept)
	{
		this.buttonAccept.touchableObject.SetClickEvent(onAccept);
	}

	public void SetGiveUpEvent(Action onGiveUp)
	{
		this.buttonGiveUp.touchableObject.SetClickEvent(onGiveUp);
	}

	public int runnersUpCarScore
	{
		set
		{
			// The value goes straight to the glory view's GloryLevel.
			this.gloryView.GloryLevel = value;
		}
	}

	public void DestroySelf()
	{
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	private NativeTextSprite textCutDownTime;

	private NativeTextSprite textName;

	private NativeTextSprite textBrand;

	private NativeTextSprite textType;

	private NativeTextSprite textScore;

	private Sprite imageCar;

	private Sprite buttonAccept;

	private Sprite buttonGiveUp;

	private bool isTouchDown;

	private string challengeId_;

	private int hour;

	private string hourString;

	private int min;

	private string minString;

	private int sec;

	private string secString;

	public GameObject PrefabGloryView;

	private GloryView gloryView;

	private TimeSpan remainTime_;
}
