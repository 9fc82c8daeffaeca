/*
 * A challenge row showing both racers' names, levels and glory, the player's car, and a countdown.
 * Awake finds the child labels and sprites by path under My, Opp and TimePassedBar, then
 * instantiates one glory view under each side. StartTimeCount either runs the callback at once for
 * a span that is already over, or starts a coroutine that recomputes RemainTime about once a
 * second. The RemainTime setter formats the span as HH:MM:SS into the time label. All setters
 * write into children cached in Awake.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceChallenge;

public class FightItemView : UIContainerItem
{
	private NativeTextSprite tvName;
	private NativeTextSprite tvLevel;
	private Sprite sCarImage;
	private NativeTextSprite tvCarBrand;
	private NativeTextSprite tvCarType;
	private NativeTextSprite tvCarScore;
	private NativeTextSprite tvOppName;
	private NativeTextSprite tvOppLevel;
	private NativeTextSprite tvRemainTime;
	
	private string sHour;
	private int iHour;
	private string sMinute;
	private int iMinute;
	private string sSecond;
	private int iSecond;
	
	public GameObject PrefabGloryView;
	
	private GloryView gloryMe;  
	private GloryView gloryOpp;
	
	private TimeSpan remainTime;

	void Awake()
	{
		tvName = transform.Find("My/Name").GetComponent<NativeTextSprite>();
		tvLevel = transform.Find("My/Level").GetComponent<NativeTextSprite>();
		sCarImage = transform.Find("My/CarImage").GetComponent<Sprite>();
		tvCarBrand = transform.Find("My/CarNameBar/CarBrand").GetComponent<NativeTextSprite>();
		tvCarType = transform.Find("My/CarNameBar/CarType").GetComponent<NativeTextSprite>();
		tvCarScore = transform.Find("My/CarNameBar/CarScore").GetComponent<NativeTextSprite>();
		tvOppName = transform.Find("Opp/Name").GetComponent<NativeTextSprite>();
		tvOppLevel = transform.Find("Opp/Level").GetComponent<NativeTextSprite>();
		
		tvRemainTime = transform.Find("TimePassedBar/TimePassed").GetComponent<NativeTextSprite>();
    
    // Each glory view is parented to a different side node, so its local position is measured from
    // that node, not from the row.
    gloryMe = ((GameObject)Instantiate(PrefabGloryView)).GetComponent<GloryView>();
    gloryMe.transform.parent = transform.Find("My").transform;
    gloryMe.transform.localPosition = new Vector3(-365f, 40f, -1f);
    
    gloryOpp = ((GameObject)Instantiate(PrefabGloryView)).GetComponent<GloryView>();
    gloryOpp.transform.parent = transform.Find("Opp").transform;
    gloryOpp.transform.localPosition = new Vector3(-63f, 40f, -1f);
	}
	
	private string m_challengeId;
	public string ChallengeDetailID
	{
		get{ return m_challengeId;}
		set
		{
			m_challengeId = value;
		}
	}

	/// <summary>
	/// TimeSpan to start,Action to invoke when finished
	/// </summary>
	/// <param name="timeSpan">Time span.</param>
	/// <param name="action">Action.</param>
	public void StartTimeCount(TimeSpan timeSpan, Action action)
	{
		// A span at or below zero skips the countdown: the callback runs synchronously and the
		// time label is left untouched.
		if (timeSpan <= TimeSpan.Zero)
		{
			if (action != null)
			{
				action();
			}
		}
		else
		{
			StartCoroutine(RoutineTimeCount(timeSpan, action));
		}
	}
		
	private IEnumerator RoutineTimeCount(TimeSpan timeSpan, Action action)
	{
		// The remaining time is derived from real elapsed time on each tick instead of being
		// lowered by one second per loop, so ticks that wake late do not add drift; for example, a
		// 90 s span after 30.4 s shows 00:00:59.
		float currentTime = Time.realtimeSinceStartup;
		RemainTime = timeSpan;
		while (true)
		{
			yield return new WaitForSeconds(1);
			RemainTime = timeSpan.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - currentTime));
			// The callback runs once, on the first tick whose value reaches zero or below, and the
			// loop then ends.
			if (RemainTime <= TimeSpan.Zero)
			{
				if (action != null)
				{
					action();
				}
				break;
			}
		}
	}
	
	
	public string MyName
	{
		set
		{
			tvName.text = value;
		}
	}
	
	public int MyLevel
	{
		set
		{
			tvLevel.text = "Level " + value;
		}
	}
	
	public TextureRegion CarImage
	{
		set
		{
			sCarImage.SetImageRegion(value);
		}
	}

	public string CarBrand
	{
		set
		{
			tvCarBrand.text = value;
		}
	}
	
	public string CarType
	{
		set
		{
			tvCarType.text = value;
		}
	}
	
	public int CarScore
	{
		set
		{
			tvCarScore.text = string.Empty + value;
		}
	}
	
	public string OppName
	{
		set
		{
			tvOppName.text = value;
		}
	}
	
	public int OppLevel
	{
		set
		{
			tvOppLevel.text = "Level " + value;
		}
	}
	
	/// <summary>
	/// refer time span.
	/// </summary>
	public TimeSpan RemainTime
	{
		get
		{
			return remainTime;
		}
		set
		{
			// Only the Hours, Minutes and Seconds components are read, so whole days are dropped:
			// 1 day 2 h 5 min 7 s renders as 02:05:07.
			iHour = value.Hours;
			iMinute = value.Minutes;
			iSecond = value.Seconds;
			
			// Each part below 10 gets a leading zero, so 9 h 5 min 30 s becomes 09:05:30.
			if (iHour < 10)
			{
				sHour = "0" + iHour;
			}
			else
			{
				sHour = string.Empty + iHour;
			}
			
			if (iMinute < 10)
			{
				sMinute = "0" + iMinute;
			}
			else
			{
				sMinute = string.Empty + iMinute;
			}
			
			if (iSecond < 10)
			{
				sSecond = "0" + iSecond;
			}
			else
			{
				sSecond = string.Empty + iSecond;
			}
			
			tvRemainTime.text = sHour + ":" + sMinute + ":" + sSecond;
			// The backing field is stored after the label is updated, so the getter returns the
			// value last displayed.
			remainTime = value;
		}
	}

	public int MyGlory
	{
		set{ gloryMe.GloryLevel = value;}
	}
	
	public int OppGlory
	{
		set{ gloryOpp.GloryLevel = value;}
	}
	
	public void DestroySelf()
	{
		// The row is destroyed within this call, not deferred to the end of the frame.
		DestroyImmediate(gameObject);
	}

    public override Vector2 size
    {
        get
        {
            return new Vector2(800f, 165f);
        }
    }
}
