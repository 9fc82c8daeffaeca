/*
 * Shows one tool slot with an icon and a countdown of its remaining time. When the time is zero or
 * runs out, the icon turns grey and a placeholder replaces the timer. OnEnable restarts the
 * countdown, so it carries on after the object is enabled again.
 */
using System;
using UnityEngine;

public class Race3v3ToolItemView : MonoBehaviour {
	[SerializeField]
	private CommonTimeView _timeView;
	
	[SerializeField]
	private Sprite _icon;
	
	[SerializeField]
	private GameObject _noneWrapper;
	
	[HideInInspector]
	public int[] priceList = new int[3];
	
	[HideInInspector]
	public float[] timeList = new float[3];
	
	private void Awake()
	{
		// Sets the display format once, before any leftTime value starts a count.
		_timeView.SetTimeFormat(_timeView.TimeFormatFunction1, string.Empty);
	}

	public TextureRegion icon
	{
	    set { _icon.SetImageRegion(value); }
	}
	
    public TimeSpan leftTime
	{
	    set
        {
            // Zero or negative time greys the icon at once. A count is still started at zero with
            // the same callback, which greys the icon again when that count ends.
            if (value <= TimeSpan.Zero)
            {
                SetGray();
                _timeView.StartTimeCount(TimeSpan.Zero, () =>
                {
                    SetGray();
                });
                return;
            }
            // Restores the normal shader in case an earlier expiry greyed the icon.
            _icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            _timeView.gameObject.SetActive(true);
            _noneWrapper.SetActive(false);
            _timeView.StartTimeCount(value,
                () =>
                {
                    SetGray();
                });
        }
	}
	
	private void OnEnable()
	{
	    _timeView.ReStartTimeCount();
	}

	/// <summary>
	/// Undoes the positive leftTime path: grey shader, timer hidden, placeholder shown.
	/// </summary>
	private void SetGray()
    {
        _icon.ChangeShaderTo("DragRacing/GreyScale");
        _timeView.gameObject.SetActive(false);
        _noneWrapper.SetActive(true);
    }

    public void SetClickEvent(System.Action action)
    {
        _icon.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action.Invoke();
            }
        });
    }
}
