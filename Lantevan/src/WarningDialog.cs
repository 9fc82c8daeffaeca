/*
 * Shows a modal warning with a title, a wrapped message and an icon, plus an OK button, an
 * optional No button and an optional feedback button, all configured from a WarningDialogSetting
 * in Setup. Setup also decides which buttons appear and where OK sits, and positions the icon from
 * the rendered text size. OnShow scales the dialog in from zero while fading the mask to 0.7
 * alpha; OnHide stops the scale tween and deactivates.
 */
using System;
using UnityEngine;

public class WarningDialog : IDialog
{
    [SerializeField]
    private CommonButton _okButton;

    [SerializeField]
    private CommonButton _noButton;
	
	/// <summary>
	/// Warning dialog's feedback button.
	/// </summary>
	[SerializeField]
	private CommonButton _feedback;

    [SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private Sprite _dialog;

	[SerializeField]
	private NativeTextSprite _warning;

	[SerializeField]
    private Sprite _warningIcon;

    [SerializeField]
    private GameObject PrefabDialogTitle;
    private DialogTitleView _dialogTitle;

    /// <summary>
    /// Created on first access from PrefabDialogTitle and parented to _dialog at local (0, 97, -1);
    /// later accesses reuse the same instance.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
            }

            return _dialogTitle;
        }
    }

    void Awake()
    {
        _mask.touchableObject.SetDownEvent(() =>
        {
            return true;
        });
    }

    public void SetOkEvent(Action onOK)
    {
        // Hide runs before onOK here, whereas the No handler calls onNo before hiding.
        _okButton.touchableObject.SetClickEvent(() =>
        {
		    Hide();
            if (onOK != null) onOK();
        });
    }

    public void SetNoEvent(Action onNo)
    {
        _noButton.touchableObject.SetClickEvent(() =>
            {
                if (onNo != null) onNo();       
			    Hide();
            });
    }
	
	/// <summary>
	/// Sets the feedback event.
	/// </summary>
	/// <param name='onFeedback'>
	/// OnFeedback.
	/// </param>
	public void SetFeedbackEvent(Action onFeedback)
	{
		// Unlike OK and No, this handler does not hide the dialog.
		_feedback.touchableObject.SetClickEvent(() =>
		{
			if (onFeedback != null) onFeedback();
		});
	}

	public void Setup(WarningDialogSetting setting)
	{
        dialogTitle.SetTitle(setting.title, true);
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 1.0f;
        dialogTitle.scaleFit.Fit();
		
		SetOkEvent(setting.onOK);
		SetNoEvent(setting.onNo);
        _warning.SetTextWithLimitWidth(setting.warning, 450);

        int lines;
        float warningPosY, warningIconPosX;
        Vector2 warningrSize = _warning.textMesh.LocalSize;
        // The line count is text height over 30, truncated, and the icon rises 12 units per extra
        // line: a height of 90 gives 3 lines and Y = 42, while one line gives 18. X puts the icon
        // left of the centred text, so a width of 300 at scale 1 gives (300 + 30) / -2 = -165.
        lines = (int)(warningrSize.y / 30);
        warningPosY = 18 + 12 * (lines - 1);
        warningIconPosX = (_warning.textMesh.LocalSize.x * _warning.transform.localScale.x + 30) / -2;

        _warningIcon.transform.localPosition = new Vector3(warningIconPosX, warningPosY, -1);

        // Setup passes even a null onFeedback to SetFeedbackEvent; the button is then hidden and
        // its handler does nothing.
        _feedback.gameObject.SetActive(setting.onFeedback != null);
		SetFeedbackEvent(setting.onFeedback);
        
        // No appears only when isOnlyOk is false and there is no feedback callback. OK is centred
        // only when it is alone; otherwise it shifts to x = 123.
        _noButton.gameObject.SetActive(!setting.isOnlyOk && setting.onFeedback == null);
        if (setting.isOnlyOk && setting.onFeedback == null)
        {
            _okButton.transform.localPosition = new Vector3(0, -82, -1);
        }
        else
        {
            _okButton.transform.localPosition = new Vector3(123, -82, -1);
        }

		// okLabel and noLabel are StringConfig keys, not display text.
		_okButton.label.text = StringConfig.GetString(setting.okLabel);
        _noButton.label.text = StringConfig.GetString(setting.noLabel);

        _warning.textMesh.Color = setting.textColor;
	}

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        // The scale and mask fade run in parallel over 0.2 s, starting from the zero scale and
        // clear mask set just above.
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash(
            "scale", new Vector3(1, 1, 1),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutExpo
            ));

		iTween.ValueTo(gameObject,
		               iTween.Hash(
		                   "from", 0,
		                   "to", 0.7f,
		                   "time", 0.2f,
		                   "onupdate", "OnMaskUpdate"));
    }
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

    protected override void OnHide()
    {
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

public class WarningDialogSetting
{
    public Action onOK;
    public Action onNo;
    public string warning;
    public bool isOnlyOk;
    public Action onFeedback;

    /// <summary>
    /// Default warning text colour, given as 0–255 channel values; the title and label defaults are
    /// StringConfig keys.
    /// </summary>
    public Color textColor = new Color(253.0f/255.0f, 251.0f/255.0f, 226.0f/255.0f);
    public string title = "DialogTitleInfo";
    public string okLabel = "LabelOK";
    public string noLabel = "LabelNoThanks";
}
