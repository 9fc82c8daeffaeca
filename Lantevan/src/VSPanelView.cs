/*
 * Coordinates the versus panel: two racer columns, three stat bars and a middle divider made of
 * light, line, point and VS sprites. The status setter configures both racers and the divider for
 * a single run, a win or a loss. The animation is a chain: AniInit parks the panel at x -650 and
 * hides it, and AniMoveRightAndLeft activates it and slides it to x 0. When that slide completes,
 * AniScaleBars runs, and the completion of the first bar starts AniItems, which makes both columns
 * reveal their results. The panel shifts on to x -153 starting 1.5 s after the first slide began.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class VSPanelView : MonoBehaviour {

    public VSPanelRacerView mine;
    public VSPanelRacerView opponent;

	private Sprite          _finishSpeedBar;
	private Sprite          _timeTo60Bar;
	private Sprite          _timeTo100Bar;

    [SerializeField]
    private Sprite          _middleLight;
    [SerializeField]
    private Sprite          _middleLine;
    [SerializeField]
    private Sprite          _middlePoint;
    [SerializeField]
    private Sprite          _middleVS;

    public enum Status
    {
        Single,
        Win,
        Lose
    }

	void Awake(){
		
		// The bars are found by child name, so the hierarchy must contain these exact names.
		_finishSpeedBar = transform.Find("FinishSpeedBar").GetComponent<Sprite>();
		_timeTo60Bar    = transform.Find("TimeTo60Bar").GetComponent<Sprite>();
		_timeTo100Bar   = transform.Find("TimeTo100Bar").GetComponent<Sprite>();
	}

	public Status status
	{
		// Single and Win give the divider the same look and differ only in how the racers are set.
		// Lose mirrors the middle light through a negative x scale and switches the line, point
		// and VS sprites to a greyscale shader.
		set{
			switch (value)
			{
			case Status.Single:
				
				mine.SingleInitForMine();
				opponent.SingleInitForOpponent();
                _middleLight.transform.localScale = new Vector3(1f, 1f, 1f);
                _middleLine.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _middlePoint.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _middleVS.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				
				break;
			case Status.Win:
				
				mine.isWinner     = true;
				opponent.isWinner = false;
                _middleLight.transform.localScale = new Vector3(1f, 1f, 1f);
                _middleLine.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _middlePoint.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _middleVS.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				break;
			case Status.Lose:
				mine.isWinner     = false;
				opponent.isWinner = true;
                _middleLight.transform.localScale = new Vector3(-1f, 1f, 1f);

                _middleLine.ChangeShaderTo("DragRacing/GreyScale");
                _middlePoint.ChangeShaderTo("DragRacing/GreyScale");
                _middleVS.ChangeShaderTo("DragRacing/GreyScale");
				
				break;
			default:
				break;
			}
		}
	}

    public void AniInit()
    {
        transform.localPosition = new Vector3(-650f, -37f, -1f);
        gameObject.SetActive(false);

        //静止时都不显示
        _finishSpeedBar.gameObject.SetActive(false);
        _timeTo60Bar.gameObject.SetActive(false);
        _timeTo100Bar.gameObject.SetActive(false);

        //设置每个部件的scale和透明度等值
        mine.AniInit();
        opponent.AniInit();

        // A Part of (0, 1, 1, 0) has zero height, so the line starts collapsed. OnAniMiddleLine
        // later grows it.
        _middleLine.meshWrapper.Part = new Rect(0f, 1f, 1f, 0f);
        // The VS badge starts at zero scale and springs to full size in _AniScaleBars.
        _middleVS.transform.localScale = new Vector3(0f, 0f, 1f);
    }

    public void AniMoveRightAndLeft()
    {
        
        // The panel must be activated before StartCoroutine, because AniInit left it inactive.
        gameObject.SetActive(true);
        StartCoroutine(_AniMoveRightAndLeft());
    }

    private float _timeAniMoveRightAndLeft = 0.5f;

    private IEnumerator _AniMoveRightAndLeft()
    {

        // iTween calls AniScaleBars by name on this GameObject when the 0.5 s slide ends.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, -37f, -1f), "time", _timeAniMoveRightAndLeft,
                                              "EaseType", iTween.EaseType.easeOutElastic,
                                              "oncomplete", "AniScaleBars", "oncompletetarget", gameObject));

        // The wait is counted from the start of the first slide, so the second move begins 1.5 s
        // in, which is 1.0 s after the panel has settled.
        yield return new WaitForSeconds(_timeMoveRightToMoveLeft);

        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(-153f, -37f, -1f), "time", _timeAniMoveRightAndLeft,
                                              "EaseType", iTween.EaseType.easeInOutBack));

    }

    private void AniScaleBars()
    {
        StartCoroutine(_AniScaleBars());
    }

    private float _timeAniScaleBars = 0.2f;
    private float _timeMoveRightToMoveLeft = 1.5f;

    private IEnumerator _AniScaleBars()
    {
        // Drives the divider line's Part from 1 to 0 over one second. At a = 0.5 the rect is (0,
        // 0.5, 1, 0.5), and at 0 it reaches (0, 0, 1, 1).
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1f, "easetype", iTween.EaseType.easeOutExpo,
                                                "onupdate", "OnAniMiddleLine"));

        iTween.ScaleTo(_middleVS.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1f,1f,1f), "time", 0.7f, "delay", 0.1f,
                                                         "EaseType", iTween.EaseType.easeOutElastic));

        _finishSpeedBar.gameObject.SetActive(true);
        // ScaleFrom grows the bar from zero width to its current scale. Its completion at 0.2 s
        // starts AniItems, so the result texts appear while the other two bars are still growing.
        iTween.ScaleFrom(_finishSpeedBar.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0f, 1f, 1f), "time", _timeAniScaleBars, "EaseType", iTween.EaseType.easeOutExpo,
                                                         "oncomplete", "AniItems", "oncompletetarget", gameObject));

        yield return new WaitForSeconds(_timeAniScaleBars);

        _timeTo60Bar.gameObject.SetActive(true);
        iTween.ScaleFrom(_timeTo60Bar.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0f, 1f, 1f), "time", _timeAniScaleBars, "EaseType", iTween.EaseType.easeOutExpo));

        yield return new WaitForSeconds(_timeAniScaleBars);

        _timeTo100Bar.gameObject.SetActive(true);
        iTween.ScaleFrom(_timeTo100Bar.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0f, 1f, 1f), "time", _timeAniScaleBars, "EaseType", iTween.EaseType.easeOutExpo));
    }

    private void AniItems()
    {
        StartCoroutine(_AniItems());
    }

    private IEnumerator _AniItems()
    {
        // The flag chooses which side each column's texts slide in from.
        mine.AniMoveResults(true);

        opponent.AniMoveResults(false);

        yield return new WaitForSeconds(0.1f);
    }

    void OnAniMiddleLine(float a)
    {
        _middleLine.meshWrapper.Part = new Rect(0f, a, 1f, 1f - a);
    }

    void OnAniMiddleVS(float a)
    {
        _middleVS.meshWrapper.Part = new Rect(0f, a, 1f, 1f - a);
    }
}
