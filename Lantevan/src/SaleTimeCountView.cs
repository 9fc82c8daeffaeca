/*
 * Counts a sale down to zero and writes the remaining time as a compact text such as "1D 5H" or
 * "42S". StartTimeCount either finishes at once for a zero or negative time, or starts a coroutine
 * that ticks once a second, updating saleTimeRemain and calling onDone when time runs out.
 * ReStartTimeCount resumes from the last value shown, using the stored callback. isClip switches
 * child shaders and the text's font material between two named variants.
 */
using UnityEngine;
using System;
using System.Collections;

public class SaleTimeCountView : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private NativeTextSprite _saleTime;

    /// <summary>
    /// Kept so ReStartTimeCount can reuse the callback from the last StartTimeCount.
    /// </summary>
    private Action _onDone;

    [SerializeField]
    private FontMaterialManager _fontManager;

    /// <summary>
    /// The last value written through saleTimeRemain; it is what ReStartTimeCount resumes from.
    /// </summary>
    private TimeSpan _saleTimeRemain;
    #endregion

    #region MonoBehaviour
    
    private void Awake()
    {
        isClip = false;
    }
    #endregion

    #region Public Methods
    public void StartTimeCount(TimeSpan time, Action onDone)
    {
        _onDone = onDone;
        // An expired time finishes right away, even on an inactive object: the text shows "0S" and
        // onDone runs.
        if (time <= TimeSpan.Zero)
        {
            if (gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
            }
            saleTimeRemain = TimeSpan.Zero;
            if (onDone != null)
            {
                onDone();
            }
            return;
        }

        // Coroutines can't start on an inactive object, so nothing runs; the callback is stored
        // and the display keeps its old value.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StopAllCoroutines();
		if ( !gameObject.activeSelf )
			return;
		StartCoroutine(RoutineTimeCount(time, onDone));
    }

    public void ReStartTimeCount()
    {
        // Resumes from the last displayed value, so time that passed while the count was not
        // running is not taken off.
        StartTimeCount(_saleTimeRemain, _onDone);
    }

    private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone)
    {
        // The end time is fixed against the wall clock and the span recomputed each tick, so late
        // frames or long waits don't make the count drift.
        var targetTime = DateTime.Now + restTime;
        TimeSpan span = restTime;
        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                saleTimeRemain = TimeSpan.Zero;
                if (onDone != null)
                {
                    onDone();
                }
                yield break;
            }
            saleTimeRemain = span;
            yield return new WaitForSeconds(1);
        }
    }
    #endregion

    #region Properties

    public TimeSpan saleTimeRemain
    {
        get
        {
            return _saleTimeRemain;
        }
        set
        {
            // Shows the two largest non-zero units: 1 day 5 h becomes "1D 5H", 0 h 3 m 7 s becomes
            // "3M 7S", and anything under a minute only seconds.
            if (value.Days > 0)
            {
                _saleTime.text = value.Days + "D " + value.Hours + "H";
            }
            else if (value.Hours > 0)
            {
                _saleTime.text = value.Hours + "H " + value.Minutes + "M";
            }
            else if (value.Minutes > 0)
            {
                _saleTime.text = value.Minutes + "M " + value.Seconds + "S";
            }
            else
            {
                _saleTime.text = value.Seconds + "S";
            }
            _saleTimeRemain = value;
        }
    }

    /// <summary>
    /// Write-only. true broadcasts a shader change to this object and its children and picks the
    /// "ZGreater" font material; false restores the unlit transparent shader and the "GUI"
    /// material. Receivers without ChangeShaderTo are skipped.
    /// </summary>
    public bool isClip
    {
        set
        {
            if (value)
            {
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
				var map = _fontManager.FindAvaliableMaterialsByFont(_saleTime.font);
				for (int i = 0; i < map.Length; i++)
				{
					if (map[i].name == "AdobeHeitiStd-Regular_ZGreater")
					{
						_saleTime.material = map[i];
						break;
					}
				}
            }
            else
            {
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				var map = _fontManager.FindAvaliableMaterialsByFont(_saleTime.font);
				for (int i = 0; i < map.Length; i++)
				{
					if (map[i].name == "AdobeHeitiStd-Regular_GUI")
					{
						_saleTime.material = map[i];
						break;
					}
				}
            }
        }
    }
    #endregion
}
