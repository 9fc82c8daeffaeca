/*
 * Shows a notice through static callbacks when a set delay has passed since the last hide, or
 * since Awake, and no notice is showing.
 */
using UnityEngine;

public class NoticeMessageControl : MonoBehaviour {
	
	public static System.Action		onShowNotice;
	public static System.Action		onHideNotice;
	
	public static float				lastShowTime;
	
	private void Awake()
	{
		lastShowTime = Time.time;
	}
	
	private static float	DELTA_TIME = 120;

	private static bool		_isShowing = false;
	public static bool		isShowing
	{
		get
		{
			return _isShowing;
		}
	}
	
	public static void ShowNotice()
	{
		if(onShowNotice != null)
		{
			_isShowing = true;
			onShowNotice();
		}
	}
	
	public static void HideNotice()
	{
		if(onHideNotice != null)
		{
			_isShowing = false;
			onHideNotice();
			lastShowTime = Time.time;
		}
	}
	
	private void Update()
	{
		// Checked each frame; with DELTA_TIME at 120, a hide at time 10 allows a new show from
		// time 130.
		if(Time.time - lastShowTime > DELTA_TIME && !_isShowing)
		{
			ShowNotice();
		}
	}
}
