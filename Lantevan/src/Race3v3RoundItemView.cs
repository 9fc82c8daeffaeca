/*
 * Drives one round row of a 3v3 race result: the round label, the win and lose texts on each side
 * with their gradient colors, a swap between the round area and a replay button, and an entry
 * animation. The roundResult setter fills in and colors the side texts and stores the result. Show
 * later reads that stored result to decide whether the texts reappear, so roundResult has to be
 * set before Show runs. Show is a coroutine that slides both lines in with iTween, reveals the
 * middle bar, waits another second and then invokes an optional callback. ShowImmediate jumps
 * straight to the same final line positions.
 */
using System.Collections;
using UnityEngine;

public class Race3v3RoundItemView : MonoBehaviour
{
    [SerializeField]
    private GameObject _lineWrapper;
    
    [SerializeField]
    private GameObject _leftLine;
    
    [SerializeField]
    private GameObject _rightLine;
    
    [SerializeField]
    private GameObject _roundWrapper;
    
    [SerializeField]
    private GameObject _replayWrapper;
    
    [SerializeField]
    private GameObject _middleWrapper;
    
    [SerializeField]
    private NativeTextSprite _leftText;
    
    [SerializeField]
    private NativeTextSprite _rightText;
    
    [SerializeField]
    private TouchableObject _replayButton;
    
    [SerializeField]
    private NativeTextSprite _roundText;
    
    /// <summary>
    /// Gradient pair for the winning side: index 0 is the start color and index 1 the end color.
    /// Each channel is a 0–255 value divided by 255 to get Unity's 0–1 range.
    /// </summary>
    private Color[] _winColor = new Color[]
                                {
                                    new Color(254.0f / 255, 240.0f / 255, 204.0f / 255),
                                    new Color(248.0f / 255, 176.0f / 255, 4.0f / 255)
                                };
    
    /// <summary>
    /// Gradient pair for the losing side, with the same start and end indexing as _winColor.
    /// </summary>
    private Color[] _loseColor = new Color[]
                                 {
                                     new Color(254.0f / 255, 254.0f / 255, 254.0f / 255),
                                     new Color(160.0f / 255, 160.0f / 255, 160.0f / 255)
                                 };
    
    /// <summary>
    /// Last result set through roundResult. Show compares it with Unkown to decide whether to
    /// re-enable the side texts.
    /// </summary>
    private Race3v3RoundResult _roundResult = Race3v3RoundResult.Unkown;
    
    public int round
    {
        set
        {
            // value + string.Empty turns the round number into a string and puts it into the
            // localized "3V3Round" template. For example, round 2 fills the template's placeholder
            // with "2".
            _roundText.text = string.Format(StringConfig.GetString("3V3Round"), value + string.Empty);
            _roundText.GetComponent<TextScaleFit>().Fit();
        }
    }
    
    public Race3v3RoundResult roundResult
    {
        set
        {
            _roundResult = value;
            // Gradient mode is switched on for both sides for every result, including Unkown,
            // before ApplyGradient runs at the end.
            _leftText.textMesh.isColorGradual = true;
            _rightText.textMesh.isColorGradual = true;
            // On Win the left side gets the win text and win gradient and the right side gets the
            // lose text. Lose mirrors this exactly.
            if (value == Race3v3RoundResult.Win)
            {
                _leftText.gameObject.SetActive(true);
                _rightText.gameObject.SetActive(true);
                _leftText.text = StringConfig.GetString("3V3ResultWin");
                _rightText.text = StringConfig.GetString("3V3ResultLose");
                _leftText.textMesh.gradientColorStart = _winColor[0];
                _leftText.textMesh.gradientColorEnd = _winColor[1];
                _rightText.textMesh.gradientColorStart = _loseColor[0];
                _rightText.textMesh.gradientColorEnd = _loseColor[1];
                _leftText.GetComponent<TextScaleFit>().Fit();
                _rightText.GetComponent<TextScaleFit>().Fit();
            }
            else if (value == Race3v3RoundResult.Lose)
            {
                _leftText.gameObject.SetActive(true);
                _rightText.gameObject.SetActive(true);
                _rightText.text = StringConfig.GetString("3V3ResultWin");
                _leftText.text = StringConfig.GetString("3V3ResultLose");
                _rightText.textMesh.gradientColorStart = _winColor[0];
                _rightText.textMesh.gradientColorEnd = _winColor[1];
                _leftText.textMesh.gradientColorStart = _loseColor[0];
                _leftText.textMesh.gradientColorEnd = _loseColor[1];                
                _rightText.GetComponent<TextScaleFit>().Fit();
                _leftText.GetComponent<TextScaleFit>().Fit();
            }
            else
            {
                // Any other result, such as Unkown, hides both side texts and leaves their strings
                // and colors unchanged.
                _leftText.gameObject.SetActive(false);
                _rightText.gameObject.SetActive(false);
            }
            // Runs after every branch so the colors chosen above take effect. In the hidden case
            // it re-applies the colors the texts already hold.
            _leftText.textMesh.ApplyGradient();
            _rightText.textMesh.ApplyGradient();
        }
    }
    
    public bool showReplay
    {
        set
        {
            // The round area and the replay area are never shown together: exactly one of the two
            // wrappers is active.
            _roundWrapper.SetActive(!value);
            _replayWrapper.SetActive(value);
        }
    }
    
    public bool isShowed
    {
        set { gameObject.SetActive(value); }
    }
    
    public void ShowImmediate()
    {
        // Stops running line tweens first, so an unfinished Show animation cannot move the lines
        // after they are snapped into place.
        iTween.Stop(_leftLine);
        iTween.Stop(_rightLine);
        _middleWrapper.SetActive(true);
        // Unlike Show, this enables both side texts without checking _roundResult.
        _leftText.gameObject.SetActive(true);
        _rightText.gameObject.SetActive(true);
        _leftLine.transform.localPosition = new Vector3(-65, 10, 0);
        _rightLine.transform.localPosition = new Vector3(65, -10, 0);
    }
    
    /// <summary>
    /// Coroutine run with StartCoroutine. It also starts ShowMiddleBar on this component, so the
    /// GameObject must be active. The action runs after 0.4 + 0.2 + 1 = 1.6 seconds.
    /// </summary>
    public IEnumerator Show(System.Action action = null)
    {
        iTween.Stop(_leftLine);
        iTween.Stop(_rightLine);
        _middleWrapper.SetActive(false);
        _leftText.gameObject.SetActive(false);
        _rightText.gameObject.SetActive(false);
        _leftLine.transform.localPosition = new Vector3(-700, 10, 0);
        // The lines start 700 units off each side. The right line starts at y 10 and ends at y
        // -10, so it also moves down while sliding in.
        _rightLine.transform.localPosition = new Vector3(700, 10, 0);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(_leftLine, iTween.Hash(
            "islocal", true,
            "position", new Vector3(-65, 10, 0),
            "time", 0.2f));
        iTween.MoveTo(_rightLine, iTween.Hash(
            "islocal", true,
            "position", new Vector3(65, -10, 0),
            "time", 0.2f));
        // Waits as long as the 0.2 second tween, so the middle bar appears once the lines arrive.
        yield return new WaitForSeconds(0.2f);
        _middleWrapper.SetActive(true);
        // The side texts come back only after a Win or Lose result; Unkown keeps them hidden.
        if (_roundResult != Race3v3RoundResult.Unkown)
        {
            _leftText.gameObject.SetActive(true);
            _rightText.gameObject.SetActive(true);
        }
        // Yielding on the nested coroutine means Show finishes only after the callback has run.
        yield return StartCoroutine(ShowMiddleBar(action));
    }
    
    private IEnumerator ShowMiddleBar(System.Action action = null)
    {
        yield return new WaitForSeconds(1f);
        if (action != null)
        {
            action.Invoke();
        }
        yield return 0;
    }
    
    public void SetReplayClickEvent(System.Action action)
    {
        // The null check runs at click time, so passing null gives a button that does nothing.
        _replayButton.SetClickEvent(() =>
        {
            if (action != null)
            {
                action.Invoke();
            }
        });
    }
}
