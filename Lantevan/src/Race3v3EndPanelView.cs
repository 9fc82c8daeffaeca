/*
 * Drives the end-of-race result panel for a 3v3 match. Callers set isWin, rank, totalScore and
 * winScore, hook the OK button with SetOkEvent, then call Show. Show resets positions, fades the
 * mask in with iTween and slides the dialog down; when the fade completes, OnShowEnd stamps the
 * result texts from oversized to normal scale. isWin should be set before Show, because Show reads
 * _isWin to decide on the award sound.
 */
using UnityEngine;

public class Race3v3EndPanelView : MonoBehaviour
{
	[SerializeField]
	private GameObject _dialog;
    [SerializeField]
    private GameObject _winText;
    [SerializeField]
    private GameObject _loseText;

    [SerializeField]
    private NativeTextSprite _description;

    [SerializeField]
    private GameObject _winTitle;
    [SerializeField]
    private GameObject _loseTitle;

	[SerializeField]
	private NativeTextSprite _rankNum;
	[SerializeField]
	private NativeTextSprite _totalScore;
    [SerializeField]
    private NativeTextSprite _winScore;

    [SerializeField]
	private CommonButtonWithMask _okButton;

	[SerializeField]
	private RGBARectangle _mask;

	public event System.Action onShow;

    private bool _isWin;

    void Awake()
    {
        _mask.meshWrapper.alpha = 0.9f;
    }

	public void SetOkEvent( System.Action action )
	{
		// The null check runs on each click, so a null action gives a working button that does
		// nothing.
		_okButton.touchableObject.SetClickEvent(() => {
		    if (action != null) {
                action();
		    }
		});
	}

    public bool isWin
    {
        set {
            _isWin = value;

            // The titles are toggled opposite each other, so exactly one of them is visible.
            _winTitle.SetActive(value);
            _loseTitle.SetActive(!value);

            if(value) {
                _description.text = StringConfig.GetString("3V3FinalResultWinDes");
            } else {
                _description.text = StringConfig.GetString("3V3LOSTRACE");
            }

            _description.GetComponent<TextScaleFit>().Fit();
        }
    }

    public int winScore
    {
        set {
            // Zero or negative shows "----" instead of "+0"; for example, 15 shows "+15".
            if (value <= 0) {
                _winScore.text = "----";
            } else {
                _winScore.text = "+" + value;
            }
        }
    }

	public int totalScore
	{
		set {
			if (value <= 0) {
				_totalScore.text = "----";
			} else {
				_totalScore.text = value.ToString();
			}
            _totalScore.GetComponent<TextScaleFit>().Fit();
		}
	}

	public int rank
	{
		set {
			if (value <= 0) {
				_rankNum.text = "----";
			} else {
				_rankNum.text = value.ToString();
			}

            _rankNum.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		if (onShow != null) {
			onShow();
		}

        if(_isWin) {
            AudioController.Play("taskAward");
        }
		// Stops earlier dialog tweens so a repeated Show does not fight the position reset below.
		iTween.Stop(_dialog);
		transform.localPosition = new Vector3(0,0, -180);
		Vector3 pos = new Vector3(0,600f);
		_dialog.transform.localPosition = pos;
        // Zero scale keeps both texts hidden until OnShowEnd scales them up.
        _winText.transform.localScale = new Vector3(0f, 0f, 1f);
        _loseText.transform.localScale = new Vector3(0f, 0f, 1f);
		// iTween calls OnMaskUpdate and OnShowEnd by name, so renaming either method silently
		// breaks the fade or the stamp.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 0.89f, "time", 0.4f, "onupdate", "OnMaskUpdate", "oncomplete", "OnShowEnd"));
		iTween.MoveTo (_dialog, iTween.Hash("y", 0, "islocal",true, "time", 0.45f,
			"easetype", iTween.EaseType.easeInOutCirc));

	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0,0,0,alpha);
	}

	void OnShowEnd()
	{
        // Jumps both texts to 2.5 times size, then shrinks them to 1 over 0.2s, timed with the
        // sound.
        _winText.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        _loseText.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        AudioController.Play("gaizhang");
        iTween.ScaleTo(_winText, iTween.Hash("scale", new Vector3(1, 1, 1), "islocal", true, "time", 0.2f,
            "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(_loseText, iTween.Hash("scale", new Vector3(1, 1, 1), "islocal", true, "time", 0.2f,
            "easetype", iTween.EaseType.easeInBack));
	}

	public void Hide()
	{
		// Deactivates at once, with no closing animation.
		gameObject.SetActive(false);
	}

	public void QuickHide()
	{
		gameObject.SetActive(false);
	}
}
